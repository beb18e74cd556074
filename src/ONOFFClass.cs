namespace HIDSP15
{
    /// <summary>
    /// Held by MainForm as PMONOFFObject; the program creates it and reads nothing from it.
    /// </summary>
    public class ONOFFClass
    {
    }
}

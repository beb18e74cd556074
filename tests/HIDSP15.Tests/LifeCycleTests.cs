using System.Windows.Forms;
using Xunit;

namespace HIDSP15.Tests
{
    [Collection("program")]
    public class LifeCycleTests
    {
        private readonly ProgramHost app;

        public LifeCycleTests(ProgramHost app)
        {
            this.app = app;
        }

        [Fact]
        public void StartFindsTheDeviceAndAppliesItsSettings()
        {
            Assert.Equal("Optical Touch 16", app.Ui(() => app.Form.Text));
            Assert.Equal("1920x1080", app.Text("label18"));
            Assert.True(app.Ui(() => app.Get<Control>("tabControl1").Enabled));
            Assert.Contains(">>", app.Msg);
        }
    }
}

/*
 * Reaches the protected OnKeyPress through a subclass, so a key counts as let through when Handled
 * stays false. Digits, the point and backspace pass, while a letter and the minus sign are
 * stopped. Switching to Any lets letters through.
 */
namespace TelreRo.HomeManager.Tests
{
    using System.Windows.Forms;
    using TelreRo.UI.Controls;
    using Xunit;

    public class HighlightingTextBoxTests
    {
        private class Box : HighlightingTextBox
        {
            public bool LetsThrough(char key)
            {
                var e = new KeyPressEventArgs(key);
                OnKeyPress(e);
                return !e.Handled;
            }
        }

        [Fact]
        public void DecimalLetsOnlyDigitsThePointAndControlKeysThrough()
        {
            var box = new Box { AllowKeysType = EnforcedDataType.Decimal };
            Assert.True(box.LetsThrough('7'));
            Assert.True(box.LetsThrough('.'));
            Assert.True(box.LetsThrough('\b'));
            Assert.False(box.LetsThrough('a'));
            Assert.False(box.LetsThrough('-'));

            box.AllowKeysType = EnforcedDataType.Any;
            Assert.True(box.LetsThrough('a'));
        }
    }
}

/*
 * Checks the Processing form's counter. With MaxIncrement 3, one Increment shows "Processing 1 of
 * 3", and four Increments in all still show "3 of 3". It also checks that the label is the child
 * found at its own top-left corner, so no other control covers it.
 */
namespace TelreRo.HomeManager.Tests
{
    using System.Drawing;
    using System.Windows.Forms;
    using TelreRo.HomeManager.Forms;
    using Xunit;

    public class ProcessingTests : FormTest
    {
        [Fact]
        public void IncrementCountsUpToTheMaximumAndStaysThere()
        {
            using (var processing = new Processing())
            {
                processing.Show();
                processing.MaxIncrement = 3;
                processing.Increment(1);
                var message = Find<Label>(processing, "_labelMessage");
                Assert.Equal("Processing 1 of 3", message.Text);
                Assert.Same(message, processing.GetChildAtPoint(new Point(message.Left + 1, message.Top + 1)));
                processing.Increment(1);
                processing.Increment(1);
                processing.Increment(1);
                Assert.Equal("Processing 3 of 3", message.Text);
            }
        }
    }
}

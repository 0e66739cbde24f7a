/*
 * Tests of the ports page. It has three PortTextBox controls, for the backup service, the catalog
 * service and secure connections, found by their Description. Distinct valid ports are written to
 * the installer. Refused values are a non-number, a value above 65535, a port already in use, and
 * two equal ports. Each refusal shows a message box that Answering captures. Leaving the catalog
 * or service box drops leading zeros. Without the catalog product its box is hidden and not
 * checked.
 */
using System.Linq;
using System.Windows.Forms;
using Cyleno.Setup.BRSetup.Dialogs;
using Cyleno.Setup.BRSetup.Properties;
using Cyleno.Setup.Common.Controls;
using Xunit;

namespace Cyleno.Setup.BRSetup.Tests
{
    public class PortConfigDialogTests
    {
        /// <summary>
        /// Matches by part of the Description; Single fails the test unless exactly one box
        /// matches.
        /// </summary>
        private static PortTextBox Box(PortConfigDialog page, string description)
        {
            return TestSetup.Find<PortTextBox>(page).Single(box => box.Description.Contains(description));
        }

        [Fact]
        public void ValidDistinctPortsAreSet()
        {
            var engine = TestSetup.StartEngine(TestSetup.CreateParameter());
            var page = TestSetup.Page<PortConfigDialog>(engine);

            using (TestSetup.Show(page))
            {
                Box(page, "Catalog").Text = "9500";
                Assert.True(page.IsDialogPropertiesValid());
            }
            // Only the catalog port was changed, so the others keep their defaults 9392 and 9401.
            Assert.Equal(new[] { "9392", "9500", "9401" }, new[] { "VbrServicePort", "CatalogServicePort", "VbrSslPort" }.Select(engine.GetPropertyValue));
        }

        [Theory]
        [InlineData("95x0")]
        [InlineData("65536")]
        [InlineData("9402")]
        public void AnInvalidPortNamesItsBoxMarksItAndStays(string port)
        {
            var page = TestSetup.Page<PortConfigDialog>(TestSetup.StartEngine(TestSetup.CreateParameter()));
            // Port 9402 is held on loopback, so the third case sees a port in use; the window is
            // disposed before the listener.
            using (TestSetup.Listening(9402))
            using (TestSetup.Show(page))
            {
                PortTextBox box = Box(page, "secure connections");
                box.Text = port;
                bool valid = true;
                // Validation shows exactly one message, which names the refused box by its
                // Description.
                var messages = TestSetup.Answering(() => valid = page.IsDialogPropertiesValid());

                Assert.False(valid);
                Assert.Contains(box.Description, Assert.Single(messages));
                // The refused box's whole text is selected, for "95x0" a length of four.
                Assert.Equal(port.Length, box.SelectionLength);
            }
        }

        [Fact]
        public void EqualPortsShowTheSamePortsMessage()
        {
            var page = TestSetup.Page<PortConfigDialog>(TestSetup.StartEngine(TestSetup.CreateParameter()));

            using (TestSetup.Show(page))
            {
                // Setting secure connections to 9392, the service port's default, makes two ports
                // equal.
                Box(page, "secure connections").Text = "9392";
                bool valid = true;
                var messages = TestSetup.Answering(() => valid = page.IsDialogPropertiesValid());

                Assert.False(valid);
                Assert.Equal(Resources.IDS_SAME_PORTS, Assert.Single(messages));
            }
        }

        [Fact]
        public void LeadingZerosAreDroppedOnLeavingTheCatalogAndServiceBoxes()
        {
            var page = TestSetup.Page<PortConfigDialog>(TestSetup.StartEngine(TestSetup.CreateParameter()));

            using (TestSetup.Show(page))
            {
                foreach (string description in new[] { "Catalog", "Replication service" })
                {
                    PortTextBox box = Box(page, description);
                    // Focus enters the box and then moves away so the box's leave handling runs.
                    // DoEvents processes the queued focus messages before the text is read, so
                    // "09500" becomes "9500".
                    box.Focus();
                    box.Text = "09500";
                    Box(page, "secure connections").Focus();
                    Application.DoEvents();
                    Assert.Equal("9500", box.Text);
                }
            }
        }

        [Fact]
        public void WithoutTheCatalogProductItsPortIsHiddenAndNotChecked()
        {
            var parameter = TestSetup.CreateParameter();
            parameter.SetupConfiguration[0] = false;
            var page = TestSetup.Page<PortConfigDialog>(TestSetup.StartEngine(parameter));

            using (TestSetup.Show(page))
            {
                PortTextBox catalog = Box(page, "Catalog");
                // "x" would be refused as a port, but the hidden catalog box is left out of
                // validation, so the page still passes.
                catalog.Text = "x";
                Assert.False(catalog.Visible);
                Assert.True(page.IsDialogPropertiesValid());
            }
        }
    }
}

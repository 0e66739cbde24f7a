using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cyleno.Setup.Common.Foundation;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Cyleno.Setup.BRSetup.Tests
{
    /// <summary>
    /// Sets the engine up as the setup wizard host does, and closes the message boxes it shows.
    /// </summary>
    internal static class TestSetup
    {
        public static VmDialogEngineParameter CreateParameter()
        {
            var configuration = new SetupConfiguration(2);
            configuration[0] = true;
            configuration[1] = true;
            var packages = new PackageHandleProvider();
            return new VmDialogEngineParameter
            {
                SettingsHandler = new VmSettingsHandler(),
                SetupConfiguration = configuration,
                WizardController = new WizardController(new Form()),
                CustomDialogExecutor = new CustomDialogExecutor(configuration, packages),
                PackageHandleProvider = packages
            };
        }

        public static BRSetup StartEngine(VmDialogEngineParameter parameter)
        {
            var engine = new BRSetup();
            parameter.CustomDialogExecutor.Engine = engine;
            engine.Initialize(parameter, 2);
            return engine;
        }

        public static T Page<T>(BRSetup engine) where T : ICustomDialog
        {
            return engine.GetDialogList().Select(dialog => dialog.Dialog).OfType<T>().Single();
        }

        /// <summary>
        /// Runs the action, closing each message box it shows; gives the boxes' texts.
        /// </summary>
        public static List<string> MessageBoxes(Action action)
        {
            var texts = new List<string>();
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(form => form.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }
    }
}

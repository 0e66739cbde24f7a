/*
 * Helpers that build the engine as the wizard host does, show its pages, find their controls and
 * answer the modal dialogs the pages open. CreateParameter must come before StartEngine, which
 * hands the engine to the parameter's executor and then calls Initialize. HKLM keys and TCP ports
 * set up for a test are returned as IDisposable so a using block undoes them. The assembly
 * attribute runs tests one at a time, since they share Console.Out, HKLM keys, ports and
 * Application.OpenForms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Cyleno.Setup.Common.Controls;
using Cyleno.Setup.Common.Foundation;
using Cyleno.Setup.Common.Util;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Cyleno.Setup.BRSetup.Tests
{
    /// <summary>
    /// Sets the engine up as the setup wizard host does, shows its pages and answers the dialogs
    /// they open.
    /// </summary>
    internal static class TestSetup
    {
        public static VmDialogEngineParameter CreateParameter(bool upgrade = false, bool repair = false)
        {
            // Two products, both selected; tests switch index 0 off to leave out the catalog
            // product. The same configuration and package provider are given to both the parameter
            // and the executor.
            var configuration = new SetupConfiguration(2) { Upgrade = upgrade, Repair = repair };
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
            // The executor's Engine is set before Initialize is called.
            parameter.CustomDialogExecutor.Engine = engine;
            engine.Initialize(parameter, 2);
            return engine;
        }

        public static T Page<T>(BRSetup engine) where T : ICustomDialog
        {
            // Single fails the test unless exactly one dialog of the type is in the engine's list.
            return engine.GetDialogList().Select(dialog => dialog.Dialog).OfType<T>().Single();
        }

        /// <summary>
        /// Shows the dialog's page in a window, as the host does, and enters it.
        /// </summary>
        public static Form Show(ICustomDialog dialog)
        {
            var window = new Form { Width = 700, Height = 500 };
            window.Controls.Add(dialog.GetWizardPage());
            window.Show();
            // DialogAction runs after the window is shown, as on entering a page; the caller
            // disposes the returned form.
            dialog.DialogAction();
            return window;
        }

        public static List<T> Find<T>(ICustomDialog dialog) where T : Control
        {
            // Searches the page's controls; Cast expects every returned control to be a T.
            return GeneralUtilProvider.GetControllsOfType(dialog.GetWizardPage(), typeof(T)).Cast<T>().ToList();
        }

        public static string Summary(ICustomDialog dialog)
        {
            // Each row becomes Name=values, with values joined by "," and rows by "; ".
            return string.Join("; ", Find<SummaryGrid>(dialog).Single().SummaryData.Select(item => item.Name + "=" + string.Join(",", item.Values)));
        }

        /// <summary>
        /// Runs the action and answers the dialogs it opens, in turn: a message box is closed and
        /// its text kept; a file or folder dialog takes the next path, or is cancelled for null.
        /// </summary>
        public static List<string> Answering(Action action, params string[] paths)
        {
            var texts = new List<string>();
            var answers = new Queue<string>(paths);
            const BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
            // The Windows Forms timer ticks on the UI thread only while a message loop runs, such
            // as the one a modal dialog opened by the action runs. Every 300 ms it checks the
            // visible forms.
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(form => form.Visible).ToList())
                    {
                        // Message boxes and file or folder dialogs are told apart by private
                        // fields of their forms. A msgbox_text field marks a message box. An owner
                        // field holding a CommonDialog marks a file or folder dialog.
                        FieldInfo text = form.GetType().GetField("msgbox_text", field);
                        var owner = form.GetType().GetField("owner", field | BindingFlags.DeclaredOnly)?.GetValue(form) as CommonDialog;
                        if (text != null)
                        {
                            texts.Add((string)text.GetValue(form));
                            form.Close();
                        }
                        else if (owner != null)
                        {
                            // Paths are used in order, one per file or folder dialog; Dequeue
                            // throws if more such dialogs open than paths were given.
                            string path = answers.Dequeue();
                            var folderDialog = owner as FolderBrowserDialog;
                            if (path != null && folderDialog != null)
                            {
                                folderDialog.SelectedPath = path;
                            }
                            else if (path != null)
                            {
                                // The file name goes into the last control whose type is exactly
                                // ComboBox; the exact type check skips subclasses.
                                form.Controls.OfType<ComboBox>().Last(box => box.GetType() == typeof(ComboBox)).Text = path;
                            }
                            // Null clicks Cancel; otherwise a folder dialog gets OK and a file
                            // dialog gets Open.
                            form.Controls.OfType<Button>().First(button => button.Text == (path == null ? "Cancel" : folderDialog != null ? "OK" : "Open")).PerformClick();
                        }
                    }
                };
                timer.Start();
                // The action runs to its end on this thread, and the timer is disposed once it
                // returns.
                action();
            }
            return texts;
        }

        /// <summary>
        /// Writes an HKLM key for one test; disposing removes it.
        /// </summary>
        public static IDisposable MachineKey(string path, params string[] namesAndValues)
        {
            // CreateSubKey also opens the key if it exists. The values come in name and value
            // pairs: even positions are names, odd positions their values.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(path))
            {
                for (int i = 0; i < namesAndValues.Length; i += 2)
                {
                    key.SetValue(namesAndValues[i], namesAndValues[i + 1]);
                }
            }
            // Disposing deletes the whole subtree; false means no exception if it is already gone.
            return new Removal(() => Registry.LocalMachine.DeleteSubKeyTree(path, false));
        }

        /// <summary>
        /// Holds a TCP port on this machine for one test; disposing frees it.
        /// </summary>
        public static IDisposable Listening(int port)
        {
            // Bound to loopback only; Start throws if the port is already taken.
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            return new Removal(listener.Stop);
        }

        /// <summary>
        /// Runs the given action each time Dispose is called.
        /// </summary>
        private class Removal : IDisposable
        {
            private readonly Action m_remove;

            public Removal(Action remove)
            {
                m_remove = remove;
            }

            public void Dispose()
            {
                m_remove();
            }
        }
    }
}

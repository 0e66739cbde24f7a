// Stand-in for the setup framework's wizard page model: the custom dialog contract that a
// plug-in implements, and the processor that lays custom and predefined pages out in order.
using System;
using System.Collections.Generic;
using System.Drawing;
using Cyleno.Setup.Common.Controls;

namespace Cyleno.Setup.Common.Foundation
{
    public interface ICustomDialog
    {
        WizardPage GetWizardPage();
        bool IsDialogEnabled();
        bool IsDialogPropertiesValid();
        void DialogAction();
        string GetCustomDialog(int nProductIndex);
        List<object> GetDialogData();
        void SetDialogData(List<object> lstData);
    }

    /// <summary>
    /// The host's own pages.
    /// </summary>
    public enum VmPredefinedDialog
    {
        Welcome,
        License,
        CustomerInfo,
        SetupType,
        DestinationFolder,
        ModifyInstallation,
        VerifyRemove,
        Maintenance
    }

    public delegate bool ExternalDialogCheckDelegate();

    public delegate void ProgressEventFunc(int percent);

    /// <summary>
    /// One wizard page: either a predefined page or a custom dialog.
    /// </summary>
    public class VmWizardPageInfo
    {
        public VmWizardPageInfo(int pageIndex, VmPredefinedDialog? predefinedDialog, ICustomDialog customDialog)
        {
            PageIndex = pageIndex;
            PredefinedDialog = predefinedDialog;
            CustomDialog = customDialog;
        }

        public int PageIndex { get; private set; }
        public VmPredefinedDialog? PredefinedDialog { get; private set; }
        public ICustomDialog CustomDialog { get; private set; }
    }

    /// <summary>
    /// A custom dialog with its page index and the number of products whose installer dialogs
    /// it may name.
    /// </summary>
    public class VmDialog
    {
        public VmDialog(int pageIndex, ICustomDialog dialog, int productCount)
        {
            PageIndex = pageIndex;
            Dialog = dialog;
            ProductCount = productCount;
        }

        public int PageIndex { get; private set; }
        public ICustomDialog Dialog { get; private set; }
        public int ProductCount { get; private set; }
    }

    public class VmDialogProcessor
    {
        private readonly List<VmWizardPageInfo> m_pages = new List<VmWizardPageInfo>();
        private readonly List<VmDialog> m_dialogs = new List<VmDialog>();

        /// <summary>
        /// Predefined pages stand at their keys; the custom dialogs fill the free indices in
        /// list order.
        /// </summary>
        public VmDialogProcessor(List<ICustomDialog> customDialogs, int pageCount, int productCount, Dictionary<int, VmPredefinedDialog> predefinedDialogs)
        {
            int nextCustom = 0;
            for (int index = 0; index < pageCount; index++)
            {
                VmPredefinedDialog predefined;
                if (predefinedDialogs.TryGetValue(index, out predefined))
                {
                    m_pages.Add(new VmWizardPageInfo(index, predefined, null));
                }
                else
                {
                    if (nextCustom >= customDialogs.Count)
                    {
                        throw new ArgumentException("No custom dialog is left for page " + index);
                    }
                    ICustomDialog dialog = customDialogs[nextCustom++];
                    m_pages.Add(new VmWizardPageInfo(index, null, dialog));
                    m_dialogs.Add(new VmDialog(index, dialog, productCount));
                }
            }
        }

        public List<VmWizardPageInfo> GetWizardPagesList()
        {
            return new List<VmWizardPageInfo>(m_pages);
        }

        public List<VmDialog> GetDialogList()
        {
            return new List<VmDialog>(m_dialogs);
        }
    }

    public class SummaryInfoItem
    {
        public SummaryInfoItem(string name, string[] values)
        {
            Name = name;
            Values = values;
        }

        public string Name { get; private set; }
        public string[] Values { get; private set; }
    }

    public class WizardPagePallete
    {
        public Color HeaderBackground { get; set; }
        public Color HeaderForeground { get; set; }
    }
}

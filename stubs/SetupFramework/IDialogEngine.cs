// Stand-in for the setup framework's engine contract: what the setup wizard host calls on a
// plug-in such as BRSetup. Written from BRSetup's own members.
using System;
using System.Collections.Generic;
using Cyleno.Setup.Common.Foundation;

namespace Cyleno.Setup.Common
{
    public interface IDialogEngine
    {
        void Initialize(VmDialogEngineParameter dialogEngineParam, int nProductCount);
        List<VmWizardPageInfo> GetWizardPagesList();
        List<VmDialog> GetDialogList();
        string GetPropertyValue(string strPropertyAlias);
        List<object> GetInstallStagePrereqParameter(string strParamName);
        string GetWelcomeImage();
        string GetWizardIcon();
        string GetTopImage();
        string GetDefaultPath();
        bool LaunchCondition();
        ExternalDialogCheckDelegate GetExternalCheckAction(VmPredefinedDialog predefinedDialogID);
        void ExecuteUninstall();
        List<SummaryInfoItem> GetSummaryInfo();
        void InstallExtension(ProgressEventFunc progressEvent, int extensionIndex);
        void CompleteAction();
        void PostInstallAction(ProgressEventFunc progressEvent);
        void ProductInstalledAction(int productIndex);
        string GetHelpUrlForPredefinedDialog(VmPredefinedDialog predefinedDialogID);
        WizardPagePallete GetPagePallete();
        Tuple<string, string> GetThirdPartyLicenseOptions();
    }
}

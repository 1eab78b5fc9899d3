using System.Windows.Forms;

namespace RxCameraNetConfig
{
    /// <summary>
    /// Carries the selection and the results between the UI and the update, apply and test workers.
    /// </summary>
    internal class WorkerArgs
    {
        public string sMac;
        public string sError;
        public CamInfo camInfo;
        public CardInfo cardInfo;
        public bool bSetPermAfter;
        public bool bForceValid;
        public bool bWaitForNewSettings;
        public bool bUnknownFail;
        public bool bCameraInUse;
        public bool bDontUpdateAfterApply;
        public bool bErrorWithString;
        public bool bAcqSuccess;
    }

    internal class Progress : Form
    {
    }
}

using DevExpress.Utils;

namespace Jalrono.Net.UI
{
    public static class DevEx
    {

        public static SuperToolTip CreateSuperToolTip(string sContent)
        {
            SuperToolTip      xSToolTip = new SuperToolTip();
            SuperToolTipSetupArgs xSToolArg = new SuperToolTipSetupArgs();
            xSToolArg.Contents.Text = sContent;
            xSToolTip.Setup(xSToolArg);
            return xSToolTip;
        }

        public static SuperToolTip CreateSuperToolTip(string sTitel, string sContent)
        {
            SuperToolTip xSToolTip = new SuperToolTip();
            SuperToolTipSetupArgs xSToolArg = new SuperToolTipSetupArgs();
            xSToolArg.Title.Text = sTitel;
            xSToolArg.Contents.Text = sContent;
            xSToolTip.Setup(xSToolArg);
            return xSToolTip;
        }
    }
}

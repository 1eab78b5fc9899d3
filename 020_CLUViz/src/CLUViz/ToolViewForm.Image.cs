using Jalrono.Net;
using System;
using System.Windows.Forms;

namespace CLUViz
{
   namespace Net
   {
      internal partial class ToolViewForm
      {
         /// <summary>
         /// Shows the image in the window of the given handle, on that window's thread.
         /// </summary>
         public unsafe static void SetImage(int iHandle, Jalrono.Interop.Runtime28.IImage* pImage, bool bUpdate)
         {
            try
            {
               ToolViewForm xForm;
               if (!sm_dictHandleToForm.TryGetValue(iHandle, out xForm))
               {
                  Object[] aoParams = { };
                  throw RxException.CreateFirst("Invalid view handle " + iHandle, "ToolViewForm.h", "CLUViz::Net::ToolViewForm::SetImage", 280, aoParams);
               }
               Jalrono.InteropNet.Runtime28.IImage xImage = Jalrono.Interop.Runtime28.NativeImage.GetManaged(pImage);
               MethodInvoker xSet = delegate
               {
                  xForm.m_xViewCtrl.SetVarImage("imgA", xImage);
                  xForm.m_xViewCtrl.ExecScript(bUpdate ? "Image_Update" : "Image_Set");
               };
               // ShowNew returns before the window thread creates the handle; until then the view is set directly.
               if (xForm.IsHandleCreated) xForm.Invoke(xSet); else xSet();
            }
            catch (System.Exception xEx)
            {
               Object[] aoParams = { };
               throw RxException.Create("Error setting image", "ToolViewForm.h", "CLUViz::Net::ToolViewForm::SetImage", 300, xEx, aoParams);
            }
         }
      }
   }
}

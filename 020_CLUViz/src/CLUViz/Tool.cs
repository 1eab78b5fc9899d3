/*
 * Static entry point that forwards every call to ToolViewForm, so the shared state lives there.
 * Init starts the engine, CreateViewImage opens a view window and returns its integer handle,
 * ViewSetImage and DestroyView act on that handle, and End closes all views and stops the engine.
 * Init must run before CreateViewImage, because ShowNew throws when no engine exists.
 */
using CLUViz.Net;
using Jalrono.Interop.Runtime28;
using Jalrono.Net;
using System.Windows.Forms;

namespace CLUViz
{
   namespace Net
   {

      //! Encapsulates static functions for the CLUViz tool.
      /*!
       *  Contains static functions for initialization, creation of multiple views, and associating images with a view.
       */
      public class Tool
      {
         public static void Init(string sEnvironmentPath)
         {
            ToolViewForm.Init(sEnvironmentPath);
         }

         public static void Init()
         {
            // An empty path leaves the engine's script path unchanged.
            ToolViewForm.Init("");
         }

         public static void End()
         {
            ToolViewForm.End();
         }

         public static int CreateViewImage(int iX, int iY, int iWidth, int iHeight, string sTitle)
         {
            // Handles are numbered from 1 and increase by one with each call.
            return ToolViewForm.ShowNew(new ToolViewForm.SCreateParams(iX, iY, iWidth, iHeight, sTitle));
         }

         public static void DestroyView(int iHandle)
         {
            ToolViewForm.Destroy(iHandle);
         }

         public static void DestroyAllViews()
         {
            ToolViewForm.DestroyAll();
         }

         public unsafe static void ViewSetImage(int iHandle, IImage* pImage, bool bUpdate)
         {
            ToolViewForm.SetImage(iHandle, pImage, bUpdate);
         }

         public unsafe static void ViewSetImage(int iHandle, Jalrono.Net.Image xImage, bool bUpdate)
         {
            // GetNative supplies the native image pointer that the pointer overload expects.
            ToolViewForm.SetImage(iHandle, (IImage*)xImage.GetNative(), bUpdate);
         }

         public unsafe static void ViewSetImage(int iHandle, Jalrono.Net.Image xImage)
         {
            ToolViewForm.SetImage(iHandle, (IImage*)xImage.GetNative(), false);
         }
      }

   }

}

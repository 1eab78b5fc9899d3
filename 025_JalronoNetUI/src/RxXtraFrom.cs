/*
 * DevExpress XtraForm whose border painting goes to a CustomFormPainter built from this form, its
 * LookAndFeel and centered horizontal alignment.
 */
namespace Jalrono.Net.UI {
public class RxXtraFrom : DevExpress.XtraEditors.XtraForm {
  public RxXtraFrom() : base() {
  }
  protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter() {
    const DevExpress.Utils.HorzAlignment alignment = DevExpress.Utils.HorzAlignment.Center;
    return new CustomFormPainter(this, LookAndFeel, alignment);
  }
}
}

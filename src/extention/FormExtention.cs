/*
 * Windows Forms extension that disposes a form after it closes. BeginInvoke posts the Dispose to
 * the message loop, so it runs after the FormClosed handlers return.
 */
using System.Windows.Forms;

namespace ZALNODOR.src.extention
{
    static class FormExtention
    {
        /// <summary>
        /// 閉じたら破棄する。Monoでは表示中に出たメッセージボックスがこのフォームを持ち主にし、
        /// 破棄しないとそのファイナライザが閉じたフォームをレイアウトして解放済みのフォントで落ちる
        /// </summary>
        public static void DisposeOnClosed(this Form form)
        {
            form.FormClosed += (s, e) => form.BeginInvoke((MethodInvoker)form.Dispose);
        }
    }
}

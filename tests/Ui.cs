/*
 * Lets tests drive WinForms without a user. Run pumps messages on a
 * WindowsFormsSynchronizationContext until an async body finishes. OnForm polls open forms on a
 * timer and hands each visible one to a handler until the handler claims it. Find, All and Click
 * locate controls by name and raise their Click. The OnForm timer ticks only while messages are
 * pumped, which Run and awaits inside it provide.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// テスト用: 画面の操作(メッセージループの実行、開いたダイアログへの応答)
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// WinForms の同期コンテキストで処理を実行し、終わるまでメッセージを処理する
        /// </summary>
        public static void Run(Func<Task> body)
        {
            SynchronizationContext old = SynchronizationContext.Current;
            // Installing this context makes awaits inside body resume on this thread, where
            // DoEvents below runs their continuations.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                Task task = body();
                // A two-minute limit stops a test waiting forever on a dialog nobody answers.
                DateTime dtLimit = DateTime.Now.AddMinutes(2);
                while (!task.IsCompleted && DateTime.Now < dtLimit)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                Assert.True(task.IsCompleted, "timeout");
                // GetResult rethrows any exception from body, so assertion failures inside it fail
                // the test.
                task.GetAwaiter().GetResult();
            }
            finally
            {
                // Restoring the previous context keeps later tests on the thread from inheriting
                // this one.
                SynchronizationContext.SetSynchronizationContext(old);
            }
        }

        /// <summary>
        /// 開いたフォームに応答する(handler が true を返したフォームは処理済み)。戻り値を Dispose すると止まる
        /// </summary>
        public static IDisposable OnForm(Func<Form, bool> handler)
        {
            // A form handled once goes into done and is never offered again. A form the handler
            // declines is offered again on each tick.
            var done = new HashSet<Form>();
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The list is copied first because a handler may close forms, which changes
                // OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.Visible && !done.Contains(f) && handler(f))
                    {
                        done.Add(f);
                    }
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// ファイル選択・保存ダイアログにファイル名を入れて確定する(Mono のダイアログ)
        /// </summary>
        public static bool AnswerFileDialog(Form f, string strPath)
        {
            // Returning false for any other form lets the caller handle it some other way.
            if (!f.GetType().FullName.Contains("CommonDialog"))
            {
                return false;
            }
            // The file name box is the plain ComboBox in DropDown style. Save or Open then
            // confirms, whichever the dialog shows.
            All(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = strPath;
            All(f).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            return true;
        }

        /// <summary>
        /// 利用者のクリックと同じく Click イベントを起こす(RoundButton など)
        /// </summary>
        public static void Click(Control c)
        {
            // OnClick is protected, so reflection calls it to raise Click on controls that have no
            // public PerformClick.
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(c, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// 名前でコントロールを探す
        /// </summary>
        public static T Find<T>(Control c, string strName) where T : Control
        {
            // First throws when no control has that name, failing the test at the lookup.
            return All(c).OfType<T>().First(x => x.Name == strName);
        }

        /// <summary>
        /// コントロールを子孫までたどる
        /// </summary>
        public static IEnumerable<Control> All(Control c)
        {
            // Depth-first pre-order: each control is yielded before its own children.
            foreach (Control x in c.Controls)
            {
                yield return x;
                foreach (Control y in All(x))
                {
                    yield return y;
                }
            }
        }
    }
}

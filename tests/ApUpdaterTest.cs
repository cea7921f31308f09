/*
 * Runs ApUpdater.exe under mono in a fresh temp folder that holds only the updater, its config and
 * the System.*.dll files, together with an App.exe and an App.zip. The first test compiles a small
 * real executable with CodeDom and zips it as App.exe. It then checks that the updater installs
 * it, deletes the zip, leaves no App.exe_back and starts it with the passed arguments. The second
 * test zips an entry that clashes with an existing file and checks that the old App.exe is back.
 * StartUpdater passes the id of a process that has already exited, followed by 5000.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using Xunit;

namespace Tests
{
    public class ApUpdaterTest
    {
        /// <summary>
        /// 旧プログラムと新プログラムの zip を置いたフォルダで ApUpdater を起動すると、
        /// 新プログラムに置き換わり、zip が消え、新プログラムが引数付きで起動される。
        /// </summary>
        [Fact]
        public void ReplacesTheAppFromTheZipAndStartsIt()
        {
            string dir = NewFolder();

            // 新しいプログラム: 起動されたことと引数をファイルに残す
            string newApp = Path.Combine(Path.GetTempPath(), "App_" + Guid.NewGuid().ToString("N") + ".exe");
            // The compiled program writes started.txt into its working directory, containing
            // "new:" followed by its arguments joined with spaces.
            var cp = new CompilerParameters { GenerateExecutable = true, OutputAssembly = newApp };
            CompilerResults cr = CodeDomProvider.CreateProvider("CSharp").CompileAssemblyFromSource(cp,
                "class P { static void Main(string[] a) { System.IO.File.WriteAllText(\"started.txt\", \"new:\" + string.Join(\" \", a)); } }");
            Assert.Empty(cr.Errors);
            using (ZipArchive zip = ZipFile.Open(Path.Combine(dir, "App.zip"), ZipArchiveMode.Create))
            {
                zip.CreateEntryFromFile(newApp, "App.exe");
            }
            File.WriteAllText(Path.Combine(dir, "App.exe"), "old");

            // The extra argument is appended to the updater's command line exactly as given; the
            // check below expects the new program to write "new:a b".
            using (Process updater = StartUpdater(dir, "\"-Arg 'a b'\""))
            {
                Assert.True(updater.WaitForExit(60000));
            }
            string started = Path.Combine(dir, "started.txt");
            // The started program writes its file on its own schedule, so the test polls for up to
            // 10 seconds after the updater exits.
            for (int i = 0; i < 100 && !File.Exists(started); i++)
            {
                System.Threading.Thread.Sleep(100);
            }

            Assert.Equal(File.ReadAllBytes(newApp), File.ReadAllBytes(Path.Combine(dir, "App.exe")));
            Assert.False(File.Exists(Path.Combine(dir, "App.zip")));
            Assert.False(File.Exists(Path.Combine(dir, "App.exe_back")));
            Assert.Equal("new:a b", File.ReadAllText(started));
        }

        /// <summary>
        /// zip にフォルダの既存ファイルがあって解凍に失敗したときは、旧プログラムを元の名前に戻す
        /// </summary>
        [Fact]
        public void RestoresTheOldAppWhenTheZipCannotBeExtracted()
        {
            string dir = NewFolder();
            // first.txt extracts cleanly, but ApUpdater.exe.config already exists in the folder,
            // so the second entry makes extraction fail partway.
            using (ZipArchive zip = ZipFile.Open(Path.Combine(dir, "App.zip"), ZipArchiveMode.Create))
            {
                zip.CreateEntry("first.txt");
                zip.CreateEntryFromFile(Path.Combine(dir, "ApUpdater.exe.config"), "ApUpdater.exe.config");
            }
            File.WriteAllText(Path.Combine(dir, "App.exe"), "old");

            using (Process updater = StartUpdater(dir, string.Empty))
            {
                // 1 件目を解凍した直後に 2 件目で失敗し、エラーのメッセージを出したまま待つ
                for (int i = 0; i < 300 && !File.Exists(Path.Combine(dir, "first.txt")); i++)
                {
                    System.Threading.Thread.Sleep(100);
                }
                // The restore must be done within these extra 2 seconds, because the process is
                // killed and the assertions run right after.
                System.Threading.Thread.Sleep(2000);
                updater.Kill();
            }

            Assert.Equal("old", File.ReadAllText(Path.Combine(dir, "App.exe")));
            Assert.False(File.Exists(Path.Combine(dir, "App.exe_back")));
        }

        /// <summary>ApUpdater とその設定・ライブラリだけを置いた新しいフォルダ</summary>
        private static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "apupd_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The updater and its dependencies are copied from the folder that holds the test
            // assembly.
            string here = Path.GetDirectoryName(typeof(ApUpdaterTest).Assembly.Location);
            foreach (string strFile in new[] { "ApUpdater.exe", "ApUpdater.exe.config" })
            {
                File.Copy(Path.Combine(here, strFile), Path.Combine(dir, strFile));
            }
            foreach (string dll in Directory.GetFiles(here, "System.*.dll"))
            {
                File.Copy(dll, Path.Combine(dir, Path.GetFileName(dll)));
            }
            return dir;
        }

        /// <summary>終了済みのアプリケーションのプロセスIDを渡して ApUpdater を起動する</summary>
        private static Process StartUpdater(string dir, string strArg)
        {
            // Runs the Unix true command and waits for it to finish, so the id handed to the
            // updater belongs to a process that has already exited.
            Process app = Process.Start(new ProcessStartInfo("true") { UseShellExecute = false });
            int intAppId = app.Id;
            app.WaitForExit();

            // Arguments in order: App.exe, the exited process id, 5000, then strArg.
            var psi = new ProcessStartInfo("mono", "ApUpdater.exe App.exe " + intAppId + " 5000 " + strArg)
            {
                WorkingDirectory = dir,
                UseShellExecute = false,
            };
            return Process.Start(psi);
        }
    }
}

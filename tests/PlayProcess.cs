/*
 * Runs Play as a separate dotnet process and talks to it over redirected stdin and stdout for
 * tests. Start makes a temporary data folder, and for a mode it also makes a copied Play tree
 * whose AppConfig has ReleaseMode replaced. The constructor launches dotnet with
 * PERSISTENT_DATA_PATH set to that folder and collects stderr in the background. Send frames each
 * command's output with a sentinel probe, and Run and WaitFor build on Send. Restart passes
 * ownership of the folder to the new instance, so only the last instance deletes it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Tests
{
    // Play as its own process; each command is followed by `find SENTINEL`, whose answer ends the command's output.
    public sealed class PlayProcess : IDisposable
    {
        /// <summary>
        /// Each entry is copied as a single file if it exists as one; otherwise it is treated as a
        /// directory and copied recursively.
        /// </summary>
        private static readonly string[] s_PlayFiles = { "Play.dll", "Play.deps.json", "Play.runtimeconfig.json", "Game.dll", "Stubs.dll", "Resources", "StreamingAssets" };
        private readonly Process m_Process;
        private readonly StringBuilder m_Errors = new StringBuilder();
        private readonly string m_Dir;
        /// <summary>
        /// The folder this instance deletes on Dispose, or null once Restart has handed it to the
        /// next instance.
        /// </summary>
        private string m_Owned;

        public string Folder { get; }

        private PlayProcess(string dir, string folder, string owned)
        {
            m_Dir = dir;
            Folder = folder;
            m_Owned = owned;
            ProcessStartInfo info = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
            };
            info.ArgumentList.Add(Path.Combine(dir, "Play.dll"));
            info.Environment["PERSISTENT_DATA_PATH"] = folder;
            m_Process = Process.Start(info);
            // Stderr lines arrive on a background thread, so appends are locked, and ReadLine
            // takes the same lock to read the text.
            m_Process.ErrorDataReceived += (sender, e) =>
            {
                lock (m_Errors)
                {
                    m_Errors.AppendLine(e.Data);
                }
            };
            m_Process.BeginErrorReadLine();
        }

        // A new player: a fresh data folder, deleted on Dispose. With appMode, a copy of Play with that AppConfig mode.
        public static PlayProcess Start(string appMode = null)
        {
            // The N format gives 32 hex digits without dashes, so every player gets its own folder
            // name.
            string folder = Path.Combine(Path.GetTempPath(), "jobtests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string dir = AppContext.BaseDirectory;
            if (appMode != null)
            {
                dir = Path.Combine(folder, "play");
                foreach (string name in s_PlayFiles)
                {
                    string from = Path.Combine(AppContext.BaseDirectory, name);
                    foreach (string file in File.Exists(from) ? new[] { from } : Directory.GetFiles(from, "*", SearchOption.AllDirectories))
                    {
                        // Keeps the layout relative to the base directory, so
                        // Resources/AppConfig.json ends up under play/Resources.
                        string to = Path.Combine(dir, Path.GetRelativePath(AppContext.BaseDirectory, file));
                        Directory.CreateDirectory(Path.GetDirectoryName(to));
                        File.Copy(file, to);
                    }
                }
                string config = Path.Combine(dir, "Resources", "AppConfig.json");
                // Every occurrence of ReleaseMode in the copied config becomes appMode, and the
                // file in the base directory stays as it was.
                File.WriteAllText(config, File.ReadAllText(config).Replace("ReleaseMode", appMode));
            }
            // The data folder is also the owned folder, and a mode copy lives inside it, so
            // deleting it removes both.
            return new PlayProcess(dir, folder, folder);
        }

        // Quits this process and starts Play again on the same data folder.
        public PlayProcess Restart()
        {
            Quit();
            // The new instance reuses the same Play directory and data folder, so saved data
            // carries over.
            PlayProcess next = new PlayProcess(m_Dir, Folder, m_Owned);
            // From here on, this instance's Dispose leaves the folder to the new instance.
            m_Owned = null;
            return next;
        }

        // The lines the command printed, without the echoed commands.
        public List<string> Send(string command)
        {
            m_Process.StandardInput.WriteLine(command);
            m_Process.StandardInput.WriteLine("find SENTINEL");
            m_Process.StandardInput.Flush();
            List<string> lines = new List<string>();
            // Reading ends only at the reply to the probe, which marks the end of this command's
            // output. Lines starting with "> " are echoes and are dropped.
            for (string line = ReadLine(); line != "not found SENTINEL"; line = ReadLine())
            {
                if (!line.StartsWith("> "))
                {
                    lines.Add(line);
                }
            }
            return lines;
        }

        public List<string> Run(params string[] commands)
        {
            // Sends the commands in order and joins their outputs into one list.
            return commands.SelectMany(Send).ToList();
        }

        // Waits in 1 s steps until a line contains text; all lines read so far.
        public List<string> WaitFor(string text, int maxSeconds)
        {
            List<string> lines = new List<string>();
            // The list starts empty, so at least one wait is always sent unless maxSeconds is 0,
            // which throws at once. With maxSeconds 3, three waits are sent before the timeout.
            for (int i = 0; !lines.Any(l => l.Contains(text)); i++)
            {
                if (i == maxSeconds)
                {
                    throw new TimeoutException("no '" + text + "' after " + maxSeconds + " s");
                }
                lines.AddRange(Send("wait 1"));
            }
            return lines;
        }

        private string ReadLine()
        {
            Task<string> read = m_Process.StandardOutput.ReadLineAsync();
            // A 30 s timeout and a null result, meaning end of stream, both throw with the stderr
            // collected so far.
            if (!read.Wait(TimeSpan.FromSeconds(30)) || read.Result == null)
            {
                lock (m_Errors)
                {
                    throw new InvalidOperationException("Play stopped answering. " + m_Errors);
                }
            }
            return read.Result;
        }

        private void Quit()
        {
            if (!m_Process.HasExited)
            {
                m_Process.StandardInput.WriteLine("quit");
                m_Process.StandardInput.Flush();
                // Gives Play 10 s to handle quit, then kills it along with its child processes.
                if (!m_Process.WaitForExit(10000))
                {
                    m_Process.Kill(true);
                }
            }
            // Waiting without a limit also lets the asynchronous stderr reading finish.
            m_Process.WaitForExit();
        }

        public void Dispose()
        {
            try
            {
                // Writing quit can raise IOException if the pipe is already gone. It is ignored so
                // the process and the folder are still cleaned up.
                Quit();
            }
            catch (IOException)
            {
            }
            m_Process.Dispose();
            if (m_Owned != null)
            {
                Directory.Delete(m_Owned, true);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ReconnaissanceAttackReferee.Models;
using ReconnaissanceAttackReferee.ViewModels;
using Xunit;

// The program keeps its settings, workbooks and logs in its own folder, shared by these tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ReconnaissanceAttackReferee.Tests
{
    /// <summary>
    /// Gives each test the program folder as shipped: no settings, no player workbooks, the data
    /// workbooks as built.
    /// </summary>
    public abstract class ProgramFolderTest : IDisposable
    {
        private static readonly Dictionary<string, byte[]> Shipped;

        protected static readonly string Folder;

        static ProgramFolderTest()
        {
            // The program builds its paths as BaseDirectory + name, its own folder ending with a
            // separator. The tests run in the test host's domain (xunit.runner.json), whose base is
            // the host's folder, so under Mono it is pointed at this folder.
            var setup = (AppDomainSetup) typeof(AppDomain).GetProperty("SetupInformationNoCopy",
                BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(AppDomain.CurrentDomain);
            if (setup != null)
                setup.ApplicationBase = Path.GetDirectoryName(typeof(ProgramFolderTest).Assembly.Location) + "/";
            Folder = AppDomain.CurrentDomain.BaseDirectory;
            Shipped = new[] {ConstInfo.TargetsFileName, ConstInfo.ViolationFileName}.ToDictionary(file => file, File.ReadAllBytes);
        }

        protected ProgramFolderTest()
        {
            Clean();
            Directory.CreateDirectory(Path.Combine(Folder, "DB"));
        }

        public virtual void Dispose()
        {
            Clean();
        }

        private static void Clean()
        {
            foreach (var file in Shipped)
                File.WriteAllBytes(file.Key, file.Value);
            File.Delete(Path.Combine(Folder, "Config.ini"));
            if (Directory.Exists(Path.Combine(Folder, "DB")))
                Directory.Delete(Path.Combine(Folder, "DB"), true);
        }

        protected static DetectPlayerInfo Player(string no, string name, int round, string group = "小学组")
        {
            return new DetectPlayerInfo {No = no, Name = name, MatchNumber = round, Group_Type = group, Team = name + "队"};
        }

        protected static DetectAndAPlayerInfo TeamPlayer(string no, string name, string team, int round)
        {
            return new DetectAndAPlayerInfo {No = no, Name = name, MatchNumber = round, Group_Type = "小学组", Team = team};
        }
    }

    /// <summary>
    /// Reaches the program's private members as its own event handlers do, and answers the modal
    /// message boxes they open.
    /// </summary>
    public static class Reach
    {
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static T Get<T>(object owner, string name)
        {
            var type = owner as Type ?? owner.GetType();
            var field = type.GetField(name, Any);
            return field != null ? (T) field.GetValue(owner) : (T) type.GetProperty(name, Any).GetValue(owner);
        }

        public static void Set(object owner, string name, object value)
        {
            var type = owner as Type ?? owner.GetType();
            type.GetField(name, Any).SetValue(owner is Type ? null : owner, value);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            var type = owner as Type ?? owner.GetType();
            return type.GetMethods(Any).First(method => method.Name == name && method.GetParameters().Length == args.Length)
                .Invoke(owner is Type ? null : owner, args);
        }

        /// <summary>
        /// Hands the controller a frame as the remote controller sends it: header, ID, count,
        /// data, and the check (over the data for 0x54 frames, over every byte before it otherwise).
        /// </summary>
        public static void Feed(Controller controller, byte header, byte id, params byte[] data)
        {
            var frame = new List<byte> {header, id, (byte) data.Length};
            frame.AddRange(data);
            frame.Add((header == 0x54 ? data : frame.ToArray()).Aggregate((byte) 0, (check, b) => (byte) (check ^ b)));
            Call(controller, "SerialPort_DataReceived", frame.ToArray());
        }

        public static void Feed(Controller controller, byte header, byte id, string text) =>
            Feed(controller, header, id, text.Select(c => (byte) c).ToArray());

        /// <summary>
        /// Runs the action, answering each message box it opens with the given result; returns the
        /// texts of the boxes.
        /// </summary>
        public static List<string> Answering(DialogResult answer, Action action)
        {
            var texts = new List<string>();
            using (var timer = new System.Windows.Forms.Timer {Interval = 50})
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(form => form.GetType().Name == "MessageForm").ToList())
                    {
                        texts.Add(string.Join("|", box.Controls.OfType<Label>().Select(label => label.Text)));
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        /// <summary>
        /// Pumps the message queue until the condition holds (the program's worker threads marshal
        /// onto this thread) or the time runs out.
        /// </summary>
        public static bool Until(Func<bool> condition, int milliseconds = 5000)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return condition();
        }
    }
}

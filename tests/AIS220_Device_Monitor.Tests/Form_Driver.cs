/*
 * Drives the main window from tests the way a user and the serial link would. The constructor
 * shows the window and starts a 30 ms timer that keeps checking the open forms, so modal message
 * boxes and dialogs are answered from inside their own message loop, where they would otherwise
 * block the test. Reflection helpers read and write private fields and call private handlers,
 * unwrapping exceptions so tests see the real one. Pump and Pump_Until let queued window messages
 * and timers run between steps. Test parallelization is off for the assembly because these tests
 * share static state and the application's one set of open forms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AIS220_Device_Monitor;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AIS220_Device_Monitor.Tests
{
    /// <summary>
    /// Opens the main window as the program does and reaches its private members. Message boxes
    /// that the window raises are answered with Answer and their texts kept in Messages; any other
    /// modal dialog is handed to On_Dialog.
    /// </summary>
    public sealed class Form_Driver : IDisposable
    {
        public readonly Main_Form_Dlg Form;
        public readonly List<string> Messages = new List<string>();
        public DialogResult Answer = DialogResult.Yes;
        public Action<Form> On_Dialog;
        /// <summary>
        /// The timer has to be running before any modal dialog opens, since its ticks are what
        /// close that dialog; a modal loop still dispatches timer messages.
        /// </summary>
        private readonly Timer Modal_Timer = new Timer { Interval = 30 };

        public Form_Driver()
        {
            Form = new Main_Form_Dlg();
            Modal_Timer.Tick += On_Modal_Timer_Tick;
            Modal_Timer.Start();
            Form.Show();
            // Lets loading and first layout finish before a test touches the controls.
            Pump(300);
        }

        private void On_Modal_Timer_Tick(object sender, EventArgs e)
        {
            // A copy is walked because closing a dialog changes Application.OpenForms during the
            // loop.
            foreach (Form Open in Application.OpenForms.Cast<Form>().ToList())
            {
                if (Open.GetType().Name == "MessageBoxForm")
                {
                    // The text is read from a private field of Mono's message box form; setting
                    // DialogResult then ends its modal loop with the chosen Answer.
                    Messages.Add((string)Open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Open));
                    Open.DialogResult = Answer;
                }
                else if (Open != Form && Open.Modal && On_Dialog != null)
                {
                    // The handler is cleared before it runs, so each handler serves one dialog;
                    // later dialogs are left open until a new handler is set.
                    Action<Form> Handler = On_Dialog;
                    On_Dialog = null;
                    Handler(Open);
                }
            }
        }

        public static object Member(object Target, string Name)
        {
            // A misspelt name gives a null FieldInfo and fails with NullReferenceException on the
            // next line.
            FieldInfo F = Target.GetType().GetField(Name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            return F.GetValue(Target);
        }

        public T Get<T>(string Name) => (T)Member(Form, Name);

        /// <summary>
        /// Only non-public instance fields are found here, unlike Member, which also finds public
        /// ones.
        /// </summary>
        public void Set(string Name, object Value) =>
            Form.GetType().GetField(Name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Form, Value);

        public static object Invoke(object Target, string Name, params object[] Args)
        {
            try
            {
                // Unwrapping TargetInvocationException lets tests assert on the type and message
                // the handler itself threw.
                return Target.GetType().GetMethod(Name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(Target, Args);
            }
            catch (TargetInvocationException Ex)
            {
                throw Ex.InnerException;
            }
        }

        public object Call(string Name, params object[] Args) => Invoke(Form, Name, Args);

        /// <summary>Hands one received message to the window as its communication timer does.</summary>
        public Process_Message_Result Receive(byte[] Message)
        {
            // The static buffer is replaced by a fresh copy of Message, and that same list object
            // is what the handler receives.
            Enet3_Manager.Incoming_Data_Buffer = new List<byte>(Message);
            return (Process_Message_Result)Call("Process_Recieved_Message", Enet3_Manager.Incoming_Data_Buffer);
        }

        /// <summary>Runs a click handler as the control would.</summary>
        public void Click(string Handler) => Call(Handler, null, EventArgs.Empty);

        public static void Pump(int Milliseconds)
        {
            DateTime End = DateTime.Now.AddMilliseconds(Milliseconds);
            while (DateTime.Now < End)
            {
                Application.DoEvents();
                // The short sleep keeps the loop from spinning while timers such as the modal
                // timer come due.
                System.Threading.Thread.Sleep(5);
            }
        }

        public bool Pump_Until(Func<bool> Condition, int Milliseconds = 10000)
        {
            DateTime End = DateTime.Now.AddMilliseconds(Milliseconds);
            while (DateTime.Now < End)
            {
                Application.DoEvents();
                if (Condition()) return true;
                System.Threading.Thread.Sleep(5);
            }
            // Checked once more after the deadline, so a condition that became true during the
            // last sleep still counts.
            return Condition();
        }

        public void Dispose()
        {
            // The timer stops before the window closes, so no tick acts on a disposed window.
            Modal_Timer.Stop();
            Modal_Timer.Dispose();
            Form.Close();
            Form.Dispose();
        }
    }
}

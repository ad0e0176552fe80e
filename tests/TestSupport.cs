using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using syraVo.Windows.GUI.Wizard.SqlSrvDoc;
using Telerik.WinControls.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SqlSrvDoc.Tests
{
    /// <summary>
    /// Runs test code on an STA thread, as WinForms and the clipboard need, reads the wizard's
    /// private members, and presses message box buttons from a timer as a person would.
    /// </summary>
    static class Ui
    {
        public const string Server = "localhost", Database = "shop", User = "doc", Password = "doc";

        public static void Run(Action action)
        {
            Exception error = null;
            var thread = new Thread(() => { try { action(); } catch (Exception ex) { error = ex; } });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null) throw new Exception(error.Message, error);
        }

        public static MainForm Show()
        {
            var form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Goes to the login page, logs in there under the profile name and presses Next.</summary>
        public static RadWizard LogIn(MainForm form, string profileName)
        {
            var wizard = Get<RadWizard>(form, "radWizard1");
            wizard.NextButton.PerformClick();
            Get<RadDropDownList>(form, "cboProfile").Text = profileName;
            Get<RadTextBox>(form, "txtServer").Text = Server;
            Get<RadTextBox>(form, "txtDatabase").Text = Database;
            Get<RadRadioButton>(form, "radBtnLogin2").IsChecked = true;
            Get<RadTextBox>(form, "txtUsrName").Text = User;
            Get<RadTextBox>(form, "txtPwd").Text = Password;
            wizard.NextButton.PerformClick();
            return wizard;
        }

        public static T Get<T>(object owner, string name)
        {
            var type = owner.GetType();
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            var field = type.GetField(name, flags);
            if (field != null) return (T)field.GetValue(owner);
            return (T)type.GetProperty(name, flags).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            try
            {
                return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
            }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        /// <summary>
        /// Until disposed, every modal box that opens is answered with the button of that text;
        /// the captions of the boxes seen are collected in order.
        /// </summary>
        public static IDisposable Answer(string button, List<string> captions)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    var press = Controls(box).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == button);
                    if (press == null) continue;
                    captions.Add(box.Text);
                    press.PerformClick();
                }
            };
            timer.Start();
            return timer;
        }

        static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (var child in Controls(c)) yield return child;
            }
        }
    }
}

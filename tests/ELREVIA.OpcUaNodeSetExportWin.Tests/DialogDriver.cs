using ELREVIA.OpcUaNodeSetExportWin.TestAutomation;
using System;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ELREVIA.OpcUaNodeSetExportWin.Tests
{
    /// <summary>
    /// Drives the arguments dialog from another thread through the test automation registry, as a
    /// test driver does while the dialog is open.
    /// </summary>
    internal static class DialogDriver
    {
        public const string ID = "OpcUaNodeSetExportCommandArguments";

        /// <summary>
        /// Runs show, which opens the dialog, while drive works on the registered dialog; a failing
        /// driver cancels the dialog and its exception is raised here.
        /// </summary>
        public static T Drive<T>(Func<T> show, Action<ITestableUI> drive)
        {
            Exception failure = null;
            Task driver = Task.Run(() =>
            {
                ITestableUI ui = WaitForDialog();
                try
                {
                    drive(ui);
                }
                catch (Exception e)
                {
                    failure = e;
                    ui.InvokeAction("ClickCancel");
                }
            });
            T result = show();
            driver.Wait(TimeSpan.FromSeconds(30));
            if (null != failure)
            {
                ExceptionDispatchInfo.Capture(failure).Throw();
            }

            return result;
        }

        private static ITestableUI WaitForDialog()
        {
            for (int i = 0; i < 300; i++)
            {
                Form dialog = new TestableUIRegistry().GetTestableUI(ID) as Form;
                if (null != dialog && dialog.Visible)
                {
                    return (ITestableUI)dialog;
                }

                Thread.Sleep(100);
            }

            throw new TimeoutException("The dialog was not registered.");
        }
    }
}

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SLAppCommunication
{
    /// <summary>
    /// This class represents the Application class of the Silverlight application.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Initializes the <see cref="App"/> class.
        /// The constructor is the logical first execution step that is always called 
        /// because it creates the Silverlight application.
        /// </summary>        
        public App()
        {
            // Handlers are attached before InitializeComponent so that an exception thrown while
            // loading App.xaml is still routed to Application_UnhandledException.
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;
            this.InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            this.RootVisual = new MainPage();
        }

        private void Application_Exit(object sender, EventArgs e)
        {
            // No code specified.
        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // If the application is running outside of the debugger, report the exception 
            // using the browser's exception mechanism. On IE this will display it a yellow
            // alert icon in the status bar and Firefox will display a script error.
            if (!System.Diagnostics.Debugger.IsAttached)
            {
                // NOTE: This will allow the application to continue running after an exception has 
                // been thrown but not handled.  
                // This should only be used for debugging, and not for released applications.
                e.Handled = true;
                // The report is queued on the dispatcher rather than run inline, so the browser
                // error is raised after this handler returns and after Handled has been set.
                Deployment.Current.Dispatcher.BeginInvoke(delegate { this.ReportErrorToDOM(e); });
            }
        }

        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            try
            {
                // Message and stack trace are joined with no separator; the stack trace can be
                // null, which concatenates as empty.
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // The text ends up inside a double-quoted JavaScript string, so double quotes
                // become single quotes and CRLF pairs become the two characters backslash and n.
                // Lone CR or LF and backslashes are left as they are.
                errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", @"\n");

                // Any failure here, such as script access being disabled on the host page, is
                // swallowed so error reporting cannot raise a second unhandled exception.
                System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }
    }
}

/*
 * Drives a WinForms WebBrowser through the Facebook login and logout pages by finding elements in
 * the loaded DOM, filling inputs and invoking clicks or submits. Each navigation is followed by
 * waitLoadFinished, which pumps messages until DocumentCompleted sets loadFinished, so these
 * methods must run on the thread that owns the browser. The lazily created singleton hosts its own
 * browser in a Form1, while the public constructor wraps an existing browser. Login picks up a
 * "notme_cuid" link on the first load, and ClearCache follows it before the login page is fetched
 * again with a fresh token.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using Tools;
using UploadServices.FacebookAPI;

namespace Facebook
{
    public class WebAutomation
    {
        private WebBrowser webBrowser;
        private bool loadFinished;
        /// <summary>
        /// Holds the href of the first "notme_cuid" anchor seen on the login page, or null; Login
        /// sets it and ClearCache reads it.
        /// </summary>
        private string notMeLink;

        private static WebAutomation instance;

        Form1 form;

        /// <summary>
        /// Created on first read through the private constructor; the private setter does nothing,
        /// so the instance is never replaced.
        /// </summary>
        public static WebAutomation Instance
        {
            get
            {
                if (instance == null)
                    instance = new WebAutomation();
                return instance;
            }
            private set{}
        }

        public string authToken = "";

        public WebBrowser WebBrowser
        {
            get { return webBrowser; }
        }

        private WebAutomation()
        {
            Init();
        }

        /// <summary>
        /// Drives a browser hosted elsewhere, such as a LoginForm's.
        /// </summary>
        public WebAutomation(WebBrowser browser)
        {
            // Unlike Init, this adds no Navigated or Disposed logging and leaves
            // ScriptErrorsSuppressed as the browser already has it.
            webBrowser = browser;
            webBrowser.DocumentCompleted += webBrowser_DocumentCompleted;
        }

        private void Init()
        {
            webBrowser = new WebBrowser();
            webBrowser.ScriptErrorsSuppressed = true;

            webBrowser.Navigated += webBrowser_Navigated;
            webBrowser.DocumentCompleted += webBrowser_DocumentCompleted;                      
            webBrowser.Disposed += webBrowser_Disposed;
            webBrowser.Dock = DockStyle.Fill;
            this.form = new Form1();
            form.Controls.Add(webBrowser);              
        }

        private void webBrowser_Disposed(object sender,EventArgs e)
        {
            Log.I("webBrowser_Disposed: " + webBrowser.Disposing);
        }

        private void webBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            Log.I("webBrowser_Navigated: " + webBrowser.Disposing + "      Navigated: " + e.Url);
        }

         public void Navigate(string url)
        {
             if (url.EndsWith("about:blank")) return;
             Log.I("\t\tNavigate to: " + url);  
           
             webBrowser.Navigate(url);
        }

        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // This is the only place that sets the flag to true; waitLoadFinished clears it and
            // polls for it.
            loadFinished = true; 
        }

        private bool LoadFinished
        {
            get{return loadFinished;}
        }

        public void waitLoadFinished()
        {
            // The flag is cleared first so that a completion from an earlier page cannot end this
            // wait. The loop then sleeps 100 ms and pumps messages, which is how DocumentCompleted
            // gets delivered, for at most 1000 rounds (about 100 seconds), and carries on even if
            // the page never finished.
            loadFinished = false;            
            for (int c = 1000; !LoadFinished && c > 0; c--)
            {
                Thread.Sleep(100);
                Application.DoEvents();
            }

            Log.I("\t\tNavigate FINISHED (" + webBrowser.Url.ToString() + ")");               
        }

        public bool Login(string email, string pass)
        {
            authToken = FbCore.CreateAuthToken();
            string url = FbCore.GetFacebookLoginPage(authToken);            
            Log.I("WA: loginUrl:" + url);
            Navigate(url);
            waitLoadFinished();
            string login_results = "";
            
            try
            {
                HtmlElementCollection controls = webBrowser.Document.All;  
                
                // If the first load has an anchor whose href contains "notme_cuid", ClearCache
                // follows it and the login page is loaded again with a new token, so the fields
                // are searched on that second page.
                notMeLink = FindLogoutString(controls);
                Log.I("WA: notMeLink:" + notMeLink);
                
                if (ClearCache())
                {
                    authToken = FbCore.CreateAuthToken();
                    url = FbCore.GetFacebookLoginPage(authToken);                    
                    
                    webBrowser.Navigate(url);
                    waitLoadFinished();
                    
                }
                // Read again after the possible second load, so the collection from the first page
                // is not reused.
                controls = webBrowser.Document.All;  
                
                HtmlElement el_email = FindControlByName("email", controls);                
                // FillText swallows its own exceptions, so a missing field only adds an error line
                // to login_results and the login goes on; the result is logged but never checked.
                login_results = FillText(el_email, email);

                el_email = FindControlByName("pass", controls);                               
                login_results += FillText(el_email, pass);
                Log.I("WA:  login() textBox msg: " + login_results);
                
                HtmlElement buttonToClick = FindControlByName("login", controls);                
                Log.I("WA:  login() buttonToClick: " + buttonToClick);
                // A missing login button makes ClickButton throw, which lands in the catch below.
                // A return of true only means the click was sent, not that the credentials were
                // accepted.
                ClickButton(buttonToClick, null);

                return true;
            }
            catch (Exception e)
            {
                Log.E("\t Exception@Wa.Login: " + e.StackTrace);  
                Log.E("");
                // Any failure tries to log out through this same browser before reporting false.
                Logout();
                return false;
            }
        }


        public void Logout()
        {
            try
            {
                Log.I("WA: ------ LOGOUT -------");
                Navigate("www.facebook.com");
                waitLoadFinished();                
                
                Log.I("WA: navigated to: www.facebook.com");
                Log.I("WA: redirected to page: " + webBrowser.Url.ToString());
                HtmlElementCollection controls = webBrowser.Document.All;
                Log.I("WA: htmlCollection: " + controls);

                string doc = webBrowser.DocumentText;

                Log.I("");
                Log.I("");
                Log.I("");
                Log.I("");
                Log.I("");
                Log.I("");
                Log.I("");
                Log.I("");

                // FindControlByClass matches on the element id, so this looks for id "logout_form"
                // and submits it rather than clicking it.
                HtmlElement logoutLink = FindControlByClass("logout_form", controls);
                
                Log.I("WA:  logout() LogoutLink: " + logoutLink);
                ClickButton(logoutLink, "submit"); ;           
            }
            catch (Exception e)
            {
                Log.E("\t Exception@Wa.Login: " + e.StackTrace);
                Log.E("");
                Log.E("\t Exception@Wa.Login2: " + e.Message +"  \n   " + e.ToString());
            }
        }

        public void Permissions()
        {
            try
            {
                var controls = webBrowser.Document.All;
                HtmlElement filledGrantForm = null;

                // The loop does not stop at a match, so the last element with id
                // "confirm_grant_form" is the one submitted; if there is none nothing happens, and
                // any exception is dropped silently.
                foreach (HtmlElement element in controls)
                {
                    if (!String.IsNullOrEmpty(element.OuterHtml))
                        if (element.GetAttribute("id") == "confirm_grant_form")
                            filledGrantForm = element;
                }
                if (filledGrantForm != null)
                {
                    filledGrantForm.InvokeMember("submit");
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Returns the first element in document order whose name equals the trimmed name, skipping
        /// elements with empty OuterHtml; null means no match.
        /// </summary>
        private HtmlElement FindControlByName(string name, HtmlElementCollection listOfHtmlControls)
        {
            foreach (HtmlElement element in listOfHtmlControls)
            {
                if (!String.IsNullOrEmpty(element.OuterHtml))
                    if (element.Name == name.Trim())
                       return element;
            }
            return null;
        }

        /// <summary>
        /// Does a depth-first search for the first element whose Id equals name, checking each
        /// element before descending into its Children. An element that throws while being read is
        /// logged, and neither it nor its children are searched; a null collection yields null.
        /// </summary>
        private HtmlElement FindControlByClass(string name, HtmlElementCollection listOfHtmlControls)
        {
            if (listOfHtmlControls == null) return null;
            for (int i = 0; i < listOfHtmlControls.Count; i++)
            {
                HtmlElement el = null;
                try
                {
                 el = listOfHtmlControls[i];   
                if (el == null) continue;
                
                    string id = null;
                HtmlElement idElement = el; 
                if (idElement != null)                   
                    id = idElement.Id;
                    
                Log.I("\t\t\t\t\tClass id: " + id);
                    if (id == name)
                        return el;
                }
                catch (Exception e)
                {
                    Log.W("\t\t\t\t\t\t\t\tWA.FindControlByClass : " + e.ToString());
                    continue;
                }
                
                
                HtmlElement findedHtmlElement = FindControlByClass(name, el.Children);
                if (findedHtmlElement != null)
                    return findedHtmlElement;
            }
        return null;
        }

        /// <summary>
        /// Returns the href of the first anchor tag that contains "notme_cuid", or null when none
        /// has it; each anchor seen is written to the console.
        /// </summary>
        private string FindLogoutString(HtmlElementCollection listOfHtmlControls)
        {
            foreach (HtmlElement element in listOfHtmlControls)
            {
                if (!String.IsNullOrEmpty(element.OuterHtml))
                    if (element.TagName != null) 
                    if (element.TagName.ToLower().Equals("a"))
                    {
                        string s =element.GetAttribute("href");
                        Console.WriteLine("el: " + element.TagName + "  "+ element.GetAttribute("href"));
                        if (s.Contains("notme_cuid"))
                            return s;

                    }
                    
            }
            return null;
        }

        /// <summary>
        /// Sets InnerText and reports the outcome as a message instead of throwing; for example, a
        /// null element gives "Unable to fill value in input field: ..." with the exception
        /// message.
        /// </summary>
        public string FillText(HtmlElement element, string valueToFill)
        {
            try
            {
                element.InnerText = valueToFill;
            }
            catch (Exception e)
            {
                return string.Format("Unable to fill value in input field: {0}", e.Message);
            }
            return "Text box was field with value.\n";
        }

        public void ClickButton(HtmlElement btn, string methodName)
            {
                // A null methodName means a click; Logout passes "submit" to submit a form element
                // instead.
                methodName = methodName == null ? "click" : methodName;
                string s;
                try
                {
                    Log.I("Click button-------------start");
                    btn.InvokeMember(methodName);
                    Log.I("Click button-------------end");
                   waitLoadFinished();
                    
                   s = string.Format("Button {0} clicked", "!");
                }
                catch(Exception e) 
                {
                   // On failure the browser Url is cleared and a plain Exception carrying the
                   // original's full text is thrown, so callers see the message but not the
                   // original exception type.
                   webBrowser.Url = null;                   
                   s = e.ToString();

                   Log.E("\t Exception@wa.ClickButton: " + e.StackTrace);
                   Log.E("");
                   throw new Exception(s);                   
                }
            }

        internal bool ClearCache()
        {
            // Returns true only when a "notme_cuid" link was found and followed; Login uses that
            // to request a new token and page.
            if (notMeLink != null)
            {
                webBrowser.Navigate(notMeLink);
                waitLoadFinished();
                return true;
            }
            return false;

        }

        internal void CheckPermission()
        {
            try
            {
                var controls = webBrowser.Document.All;
                // Looks for an element named "grant_clicked". ClickButton runs even when none is
                // found, and the exception it then throws is swallowed by the catch, so a page
                // without that element is left as it is.
                HtmlElement permissionElement = FindControlByName("grant_clicked", controls);
                if (permissionElement != null)
                {
                    Console.WriteLine("Need permission");
                }
                ClickButton(permissionElement, null);
            }
            catch (Exception)
            {
            }
            
        }
    }
}

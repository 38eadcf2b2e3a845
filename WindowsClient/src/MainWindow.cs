/*
 * Hosts the client's main shell: a toolbar of module buttons, a sidebar, menus, a debounced search
 * filter, a notification icon and a status bar around the inherited view area. On load it shows a
 * login dialog if there is no connection, attaches a server event watch, and discovers
 * IClientModule types in the loaded assemblies and in the per-plugin client DLLs. Only modules
 * whose version check passes get their views, toolbar button and sidebar items registered. Every
 * server call made through WrapServerCall is serialised on callLock and counted in ProgramState,
 * which drives the hourglass cursor. Exit and logout set the Exit state so later wrapped calls are
 * dropped; closing then unloads the modules and disconnects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation.Views;
using MilaRo;

namespace WindowsClient.Presentation
{
    /// <summary>
    /// Overrides the ClientWindow hooks for navigation, filtering, notifications, context selection
    /// and server-call wrapping, and adds the module and plugin bookkeeping that feeds them.
    /// </summary>
    public class MainWindow : ClientWindow
    {
        // obj to synchronize calls
        protected object callLock = new object();

        /// <summary>
        /// ServerCall and Exit both count as a pending call in the ProgramState setter, and any
        /// value other than those two counts as a finished call.
        /// </summary>
        protected enum AppState
        {
            Default,
            ServerCall,
            /// <summary>
            /// Once set, WrapServerCall returns at once without running its task, both before and
            /// after taking callLock.
            /// </summary>
            Exit
        }

        /// <summary>
        /// LoadModuleFrom fills one record for each distinct module it finds, licensed or not, and
        /// the list is handed to LoadedModulesWindow when at least one module fails its check. The
        /// properties give read-only, formatted views of the public fields.
        /// </summary>
        public struct stLoadedModule
        {
            /// <summary>
            /// LoadModuleFrom stores the module label (GetModuleLabel) here, not the internal
            /// module name.
            /// </summary>
            public string name;
            /// <summary>
            /// True only when the module's version check against the server or its plugin passed.
            /// </summary>
            public bool loaded;
            /// <summary>
            /// For the "norlalor" module this is the server version; for the others it is built
            /// from the matching plugin's version and patch, and it stays null when no plugin has
            /// the module's name.
            /// </summary>
            public Version currentVersion;
            public Version requiredVersion;

            public string Name
            {
                get { return name; }
            }
            public string CurrentVersion
            {
                get { return currentVersion.ToString(); }
            }
            public string RequiredVersion
            {
                get
                {
                    // The comparison is against the stored label, so this picks the "MilaRo"
                    // wording only when the label is exactly "Norlalor". Example: name "Fw" with
                    // required 2.1 gives "Plugin Fw 2.1".
                    if (name != "Norlalor")
                        return "Plugin " + name + " " + requiredVersion.ToString();
                    else
                        return "MilaRo " + requiredVersion.ToString();
                }
            }
            public Image Loaded
            {
                // Picks the ok or notok image resource from the loaded flag.
                get { return loaded ? Properties.Resources.ok : Properties.Resources.notok; }
            }
        }

        /// <summary>
        /// GetFilter and SetFilter use these to marshal themselves onto the UI thread through
        /// Invoke when called from another thread.
        /// </summary>
        private delegate string GetFilterDelegate();
        private delegate void SetFilterDelegate(string filter);

        // state of the program (server call, free to work)
        protected AppState myState;

        // num of remote calls from the UI thread
        protected int myUIThreadRemoteCalls;
        // num of remote calls from other threads
        protected int myWorkerThreadRemoteCalls;

        // first pending notification
        protected object[] myNotification;
        // number of notifications issued
        protected int myNotificationCount;

        // watch for server events
        protected Watch myWatch;

        // indicates if we should login again at the end of this window activity
        protected bool myLoginAgain;

        // indicates if the exit of the app has been already confirmed
        protected bool myExitConfirmed;

        /// <summary>
        /// Every distinct module found, including those that failed the version check;
        /// myLoadedModules holds only the ones that passed.
        /// </summary>
        private List<stLoadedModule> loadedModules;
        /// <summary>
        /// Set when any module fails its version check; MainWindow_Load then opens
        /// LoadedModulesWindow.
        /// </summary>
        private bool moduleNotLoaded;

        /// <summary>
        /// Command-line arguments, passed unchanged to every LoginWindow this window creates.
        /// </summary>
        private string[] loadParameters;

        /// <summary>
        /// Owns the toolbar context menu and the filter timer, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private WindowsClient.Presentation.Controls.Sidebar Sidebar;
        private System.Windows.Forms.StatusStrip StatusBar;
        private System.Windows.Forms.MenuStrip MenuBar;
        private System.Windows.Forms.ToolStrip ToolBar;
        private System.Windows.Forms.ToolStripButton NavigationBack;
        private System.Windows.Forms.ToolStripButton NavigationForward;
        private System.Windows.Forms.ToolStripStatusLabel NotificationIcon;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton NavigationHome;
        private System.Windows.Forms.ToolStripButton NavigationHelp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripLabel SearchLabel;
        private System.Windows.Forms.ToolStripComboBox Search;
        private System.Windows.Forms.ToolStripButton ClearSearch;
        private System.Windows.Forms.ToolStripMenuItem HelpMenu;
        private System.Windows.Forms.ToolStripMenuItem itmHelpTopics;
        private System.Windows.Forms.ToolStripSeparator itmDiv1;
        private System.Windows.Forms.ToolStripMenuItem itmAbout;
        private System.Windows.Forms.ToolStripMenuItem ServerMenu;
        private System.Windows.Forms.ToolStripMenuItem itmLogout;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem itmImport;
        private System.Windows.Forms.ToolStripMenuItem itmExport;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem itmExit;
        private System.Windows.Forms.ToolStripMenuItem itmLicence;
        private System.Windows.Forms.ToolStripMenuItem itmCommit;
        /// <summary>
        /// Anchor separator: RegisterContext inserts each module button just before it, so module
        /// buttons sit between the fixed buttons and the search box.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator InsertModulesBeforeThisItem;
        private System.Windows.Forms.ToolStripButton BlackboardCommit;
        private System.Windows.Forms.ToolStripButton BlackboardExport;
        private System.Windows.Forms.ToolStripButton Logout;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton Exit;
        private System.Windows.Forms.ContextMenuStrip ToolBarContextMenu;
        private System.Windows.Forms.ToolStripMenuItem ShowLabels;
        private System.Windows.Forms.ToolStripStatusLabel StatusUsername;
        private System.Windows.Forms.ToolStripStatusLabel StatusServer;
        private System.Windows.Forms.ToolStripStatusLabel StatusUsers;
        /// <summary>
        /// Debounce timer, 200 ms from InitializeComponent; each search change restarts it, and its
        /// tick notifies the current view once.
        /// </summary>
        private System.Windows.Forms.Timer tmrDispatchFilterChange;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;

        /// <summary>
        /// Only builds the form and its lists; the server connection and module loading happen
        /// later, in MainWindow_Load.
        /// </summary>
        public MainWindow(string[] args)
        {
            // Must run first because LoadSearchTerms and the search text below use the Search
            // control it creates.
            this.InitializeComponent();

            loadParameters = args;

            // lists all loaded modules
            this.myLoadedModules = new List<IClientModule>();
            // Kept apart from myLoadedModules: this one records every discovered module for
            // reporting, that one holds only the initialised modules.
            this.loadedModules = new List<stLoadedModule>();

            // populate the search box with any existing terms
            this.LoadSearchTerms();
            // Restores the last saved search term into the box, but an empty saved term leaves the
            // box as it is.
            if (Program.Configuration.UI.Search.CurrentTerm != "") {
                this.Search.Text = Program.Configuration.UI.Search.CurrentTerm;
            }
            // No watch exists until AttachToServer creates one, which AttachToServer checks before
            // removing an old watch.
            this.myWatch = null;
            this.myLoginAgain = false;

            this.RegisterHelpSupport(this, HelpNavigator.Index, "");
        }

        /// <summary>
        /// DoLogout sets this to true and DoExit sets it to false, so after the window closes it
        /// tells a logout apart from an exit.
        /// </summary>
        public bool LoginAgain
        {
            get { return myLoginAgain; }
            set { myLoginAgain = value; }
        }

        /// <summary>
        /// Current program state (sercver call, free, etc)
        /// </summary>
        protected AppState ProgramState
        {
            get
            {
                return myState;
            }
            // Counts pending calls separately per thread kind. Example on the UI thread: two
            // nested ServerCall writes raise the counter to 2; one Default lowers it to 1 and the
            // cursor stays busy, and a second Default brings it to 0 and restores the arrow.
            set
            {
                // account for remote call state
                if (!this.InvokeRequired) {
                    // only ui thread can turn hourglass state on and off
                    if (value == AppState.ServerCall || value == AppState.Exit) {
                        myUIThreadRemoteCalls++;
                    } else {
                        myUIThreadRemoteCalls--;
                    }
                } else {
                    // Calls from worker threads are counted here but never change the cursor,
                    // because the cursor is a control property owned by the UI thread.
                    if (value == AppState.ServerCall || value == AppState.Exit) {
                        myWorkerThreadRemoteCalls++;
                    } else {
                        myWorkerThreadRemoteCalls--;
                    }
                }

                // if in UI thread
                if (!this.InvokeRequired) {
                    // Cursor updates happen only on the UI thread; a worker thread's change still
                    // updates myState below.
                    ChangeWindowCursor();
                }

                // myState is simply the last value written by any thread, independent of the
                // counters.
                myState = value;
            }
        }

        /// <summary>
        /// Changes the window cursor to hourglass or arrow base on app state
        /// </summary>
        private void ChangeWindowCursor()
        {
            // Any pending UI-thread call keeps the wait cursor; the cursor returns to the arrow
            // only when the counter drops to zero or below.
            if (myUIThreadRemoteCalls > 0) {
                this.Cursor = Cursors.WaitCursor;
            } else {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Applies the toolbar label setting. Mode 1 shows image and text; any other stored value
        /// is rewritten to 0 and shows the image only.
        /// </summary>
        public override void ApplyConfig()
        {
            base.ApplyConfig();
            ToolStripItemDisplayStyle style;
            if (Program.Configuration.UI.Toolbar.DisplayMode == 1) {
                style = ToolStripItemDisplayStyle.ImageAndText;
            } else {
                Program.Configuration.UI.Toolbar.DisplayMode = 0;
                style = ToolStripItemDisplayStyle.Image;
            }
            // Module buttons are skipped so they keep the display style they were created with.
            foreach (ToolStripItem item in this.ToolBar.Items) {
                if (!(item is ModuleButton)) {
                    item.DisplayStyle = style;
                }
            }
            // Keeps the context-menu check mark in step with the mode that was just applied.
            this.ShowLabels.Checked = (Program.Configuration.UI.Toolbar.DisplayMode == 1);
        }

        /// <summary>
        /// loads and initializes all modules
        /// </summary>
        private void InitializeModules()
        {
            // Scans only the assemblies already loaded into the AppDomain; plugin client DLLs are
            // loaded later in ShowConnectionDialog and passed to LoadModuleFrom one by one.
            Assembly[] allAssemblies = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly reference in allAssemblies) {
                this.LoadModuleFrom(reference);
            }
        }

        /// <summary>
        /// Needs myConnection to be attached first, because the version checks read the server
        /// version and plugin list from it.
        /// </summary>
        private void LoadModuleFrom(Assembly loaded)
        {
            // Assemblies whose full name starts with one of these framework prefixes are skipped
            // without being searched for module types.
            if (loaded.FullName.StartsWith("mscorlib") || loaded.FullName.StartsWith("System") || loaded.FullName.StartsWith("Microsoft")) {
                // speed up
                return;
            }
            foreach (Type type in loaded.GetTypes()) {
                // Matches every type assignable to IClientModule except the interface itself. A
                // type with no public parameterless constructor makes the call below fail, and the
                // catch reports it.
                if (typeof(IClientModule).IsAssignableFrom(type) && type != typeof(IClientModule)) {
                    // found a module
                    try {
                        IClientModule module = type.GetConstructor(Type.EmptyTypes).Invoke(null) as IClientModule;
                        if (module != null) {
                            bool modLoaded = false;
                            // check if module already loaded
                            foreach (IClientModule loadedModule in myLoadedModules) {
                                if (loadedModule.GetModuleName() == module.GetModuleName()) {
                                    modLoaded = true;
                                    break;
                                }
                            }
                            if (!modLoaded) {
                                bool licensed = false;
                                Version plusVersion = null;
                                stLoadedModule pluginInfo = new stLoadedModule();

                                // The core module is checked against the server version. Every
                                // other module must match a server plugin by name, with a version
                                // built from plugin version plus patch; for example Version "2.3"
                                // and PatchVersion "1" give 2.3.1, which passes a minimum of
                                // 2.3.0.
                                if (module.GetModuleName() == "norlalor") {
                                    plusVersion = new Version(this.myConnection.ServerVersion);
                                    if (plusVersion >= module.GetMinSAVersionRequired()) {
                                        licensed = true;
                                    }
                                } else {
                                    // The loop stops at the first plugin that passes, so
                                    // plusVersion ends up as that plugin's version, or as the last
                                    // compared one when none passes.
                                    foreach (Plugin plugin in this.myConnection.Plugins) {
                                        if (plugin.Name == module.GetModuleName()) {
                                            plusVersion = new Version(plugin.Version + "." + plugin.PatchVersion);
                                            if (plusVersion >= module.GetMinSAVersionRequired()) {
                                                licensed = true;
                                                break;
                                            }
                                        }
                                    }
                                }

                                // The record is added whether or not the module passed, so the
                                // report window can list failures next to successes.
                                pluginInfo.name = module.GetModuleLabel();
                                pluginInfo.loaded = licensed;                                
                                pluginInfo.currentVersion = plusVersion;
                                pluginInfo.requiredVersion = module.GetMinSAVersionRequired();

                                this.loadedModules.Add(pluginInfo);

                                // Initialize runs before GetViews and GetContextInformation, so a
                                // module can build its views and sidebar items during
                                // initialisation.
                                if (licensed) {
                                    module.Initialize();
                                    this.RegisterViews(module.GetViews());
                                    this.RegisterContext(module.GetModuleName(), module.GetModuleLabel(), module.GetContextInformation());

                                    this.myLoadedModules.Add(module);
                                } else {
                                    // A failed module is neither initialised nor registered; the
                                    // flag only triggers the report window at load time.
                                    moduleNotLoaded = true;
                                }
                            }
                        }
                    } catch (Exception e) {
                        // Informa sobre módulo inválido
                        new ExceptionWindow(new Exception("Ocorreu um erro ao carregar o módulo " + type.Name, e), false);
                    }
                }
            }
        }

        /// <summary>
        /// Builds one top-level menu for the module from its sidebar items and places it just
        /// before the Help menu. Only one module menu exists at a time, because the old one is
        /// removed first.
        /// </summary>
        private void CreateModuleMenu(IClientModule module)
        {
            // Tag carries the module name, so DisableContext and EnableContext can find this menu
            // by name.
            SidebarItem[] sidebarItems = module.GetContextInformation().SidebarItems;
            ToolStripMenuItem menu = new ToolStripMenuItem(module.GetModuleLabel());
            menu.Name = "mnu" + module.GetModuleName();
            menu.Tag = module.GetModuleName();

            // take out old menu
            for (int i = this.MenuBar.Items.Count; i > 0; i--) {
                if (this.MenuBar.Items[i - 1].Name.IndexOf("mnu", 0) == 0) {
                    this.MenuBar.Items.Remove(this.MenuBar.Items[i - 1]);
                }
            }

            foreach (SidebarItem item in sidebarItems) {
                ToolStripMenuItem submenu = item.GetToolStripMenu();
                // Sidebar items that give no menu or an empty one are left out of the module menu.
                if (submenu != null && submenu.DropDownItems.Count > 0 ) {
                    menu.DropDownItems.Add(submenu);
                }
            }
            // If the Help menu is not in the bar, the new menu is never inserted.
            for (int i = 0; i < this.MenuBar.Items.Count; i++) {
                if (this.MenuBar.Items[i] == this.HelpMenu) {
                    this.MenuBar.Items.Insert(i, menu);
                    return;
                }
            }
        }

        /// <summary>
        /// Runs task as one server call with recovery. The loop repeats the task after the user
        /// chooses to retry or enters new credentials, and it ends after success, a cancel, or a
        /// rethrown exception.
        /// </summary>
        public override void WrapServerCall(TaskHandler task, TaskHandler onError, ServiceWrapperBehaviorFlags flags)
        {
            // ignore wrap calls on exit
            if (this.ProgramState == AppState.Exit) {
                return;
            }

            bool throwAuthExceptions = ((flags & ServiceWrapperBehaviorFlags.ThrowAuthExceptions) == ServiceWrapperBehaviorFlags.ThrowAuthExceptions);
            // True only when every bit of the Default flag is present in flags; without it, the
            // auth handlers below do not prompt for credentials.
            bool askCredentials = ((flags & ServiceWrapperBehaviorFlags.Default) == ServiceWrapperBehaviorFlags.Default);

            // Only one wrapped call runs at a time across all threads, and the dialogs below are
            // shown while the lock is held. The lock is re-entrant, so a task that wraps a nested
            // call on the same thread does not block itself.
            lock (callLock) {
                // ignore wrap calls on exit
                if (this.ProgramState == AppState.Exit) {
                    return;
                }

                bool retry = true;
                bool forceExit = false;
                LoginWindow authdialog = null;
                // Credentials typed into the login dialog survive across loop passes and are
                // applied before the task is run again.
                string username = null;
                string password = null;
                // The loop keeps this connection for all retries, even if myConnection is replaced
                // meanwhile.
                RemoteServer conn = this.myConnection;
                while (retry) {
                    try {
                        forceExit = false;
    
                        // A missing or disconnected connection goes to the
                        // ConnectionTerminatedException handler, which offers a reconnect.
                        if (conn == null || !conn.IsConnected) throw new ConnectionTerminatedException();

                        if (username != null && password != null) {
                            conn.Auth(username, password);
                            this.hasChangedAuth = true;
                        }

                        // Cleared before the task runs, so a successful task ends the loop and
                        // each catch sets retry again if it needs to.
                        retry = false;
                        // The finally block resets the state to Default after every pass, which
                        // pairs each ServerCall count with a decrement.
                        this.ProgramState = AppState.ServerCall;
                        task();
                    } catch (InsufficientPermissionsException pe) {
                        pe.ThreadName = System.Threading.Thread.CurrentThread.Name;
                        DialogResult authstatus = DialogResult.Cancel;
                        if (askCredentials) {
                            if (authdialog == null) {
                                authdialog = new LoginWindow(loadParameters);
                            }
                            authdialog.Reset(conn.RemoteHost + ":" + conn.RemotePort.ToString(), conn.Username);
                            authstatus = authdialog.ShowDialog();
                        }
                        if (authstatus == DialogResult.OK) {
                            username = authdialog.Username;
                            password = authdialog.Password;
                            retry = true;
                        } else {
                            retry = false;
                            if (username != null || password != null) {
                                conn.Auth();
                            }
                            if (throwAuthExceptions) {
                                throw;
                            }
                        }
                    } catch (AuthenticationFailedException ae) {
                        ae.ThreadName = System.Threading.Thread.CurrentThread.Name;
                        DialogResult authstatus = DialogResult.Cancel;
                        if (askCredentials) {
                            if (authdialog == null) {
                                authdialog = new LoginWindow(loadParameters);
                            }
                            authdialog.Reset(conn.RemoteHost + ":" + conn.RemotePort.ToString(), conn.Username);
                            authstatus = authdialog.ShowDialog();
                        }
                        if (authstatus == DialogResult.OK) {
                            username = authdialog.Username;
                            password = authdialog.Password;
                            retry = true;
                        } else {
                            retry = false;
                            if (username != null || password != null) {
                                conn.Auth();
                            }
                            if (throwAuthExceptions) {
                                throw;
                            }
                        }
                    } catch (TimeoutException) {
                        DialogResult status = MessageBox.Show(
                            LocalizationProvider.GetToken("ConnectionTerminatedRetry"),
                            "Norlalor",
                            MessageBoxButtons.RetryCancel,
                            MessageBoxIcon.Question
                        );
                        if (status == DialogResult.Retry) {
                            try {
                                conn.Reconnect();
                            } catch {
                            }
                            retry = true;
                        } else {
                            retry = false;
                            forceExit = true;
                            if (username != null || password != null) {
                                conn.Auth();
                            }
                            if (onError != null) {
                                onError();
                            }
                        }
                    } catch (ConnectionTerminatedException) {
                        DialogResult status = MessageBox.Show(
                            LocalizationProvider.GetToken("ConnectionTerminatedRetry"),
                            "Norlalor",
                            MessageBoxButtons.RetryCancel,
                            MessageBoxIcon.Question
                        );
                        if (status == DialogResult.Retry) {
                            try {
                                conn.Reconnect();
                            } catch {
                            }
                            retry = true;
                        } else {
                            retry = false;
                            forceExit = true;
                        }
                        if (onError != null && (!retry)) {
                            onError();
                        }
                    } catch (ConnectionException ce) {
                        ce.ThreadName = System.Threading.Thread.CurrentThread.Name;
                        ExceptionWindow errorWindow = new ExceptionWindow(ce, true);
                        DialogResult status = errorWindow.ShowDialog();
                        if (status == DialogResult.Retry) {
                            try {
                                conn.Reconnect();
                                retry = true;
                            } catch {
                                forceExit = true;
                                retry = false;
                            }
                        } else {
                            retry = false;
                            throw;
                        }
                        if (onError != null && (!retry)) {
                            onError();
                        }
                    } catch (MilaRoException se) {
                        se.ThreadName = System.Threading.Thread.CurrentThread.Name;
                        // The codes listed in the first group only warn the user and end the call.
                        // Codes 27 and 1006 add one more format argument. The default block offers
                        // a retry through ExceptionWindow for any code not listed.
                        switch (se.Response.Header.ReturnCode) {
                            case 1:     // definição do MilaRo: comando nao identificado
                            case 4:     // definido pelo pacote
                            case 20:    // finalização inesperada do servidor
                            case 21:
                            case 22:
                            case 23:
                            case 25:    // usuário inválido (nao deve ser tratado pelo norlalor)
                            case 28:    // parametro inválido
                            case 29:
                            case 30:
                            case 31:
                            case 41:
                            case 42:
                            case 43:
                            case 44:
                            case 45:
                            case 46:    // nome de usuário já utilizado
                            case 47:
                            case 60:
                            case 61:
                            case 62:    // firewall não encontrada
                            case 63:    // política não encontrada
                            case 200:
                            case 92:
                            case 93:    // política atualmente em uso na rede
                            case 1000:  // erro interno no servidor
                            case 1001:
                            case 1002:
                            case 1003:
                            case 1004:
                            case 1005:
                                {
                                    // The localisation token name is "ErrCode" plus the number;
                                    // {0} is the code and {1} the server message. Example: code 28
                                    // looks up "ErrCode28", and if the formatted text still equals
                                    // "ErrCode28", the raw server message is shown instead.
                                    string localToken = "ErrCode" + se.Response.Header.ReturnCode.ToString();
                                    string translatedError = String.Format(LocalizationProvider.GetToken(localToken), se.Response.Header.ReturnCode, se.Response.Header.ReturnMessage);
                                    if (translatedError == localToken) {
                                        translatedError = se.Response.Header.ReturnMessage;
                                    }
                                    MessageBox.Show(
                                    translatedError,
                                    "Norlalor",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning
                                    );
                                    retry = false;
                                    if (onError != null) onError();
                                }
                                break;
                            case 27: // "a política utilizada por este usuário difere da política que está persistida no servidor"
                            case 1006:
                                {
                                    string localToken = "ErrCode" + se.Response.Header.ReturnCode.ToString();
                                    string serverMessage = se.Response.Header.ReturnMessage;
                                    // lastWord is the last space-separated word of the server
                                    // message. For "policy differs from X", lastWord is "X". If the
                                    // message has no space, the whole message is used. The token
                                    // can refer to lastWord as {2}.
                                    string lastWord = serverMessage.Substring(serverMessage.LastIndexOf(" ") + 1, serverMessage.Length - serverMessage.LastIndexOf(" ") - 1);

                                    // Same token lookup and fallback as the group above, with
                                    // lastWord available to the token as a third argument.
                                    string translatedError = String.Format(LocalizationProvider.GetToken(localToken), se.Response.Header.ReturnCode, se.Response.Header.ReturnMessage, lastWord);
                                    if (translatedError == localToken) {
                                        translatedError = se.Response.Header.ReturnMessage;
                                    }
                                    MessageBox.Show(
                                        translatedError,
                                        "Norlalor",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning
                                    );
                                    retry = false;
                                    if (onError != null) onError();
                                }
                                break;

                            // The default label shares this block, so every return code not listed
                            // above comes here. Retry reruns the task with the same credentials;
                            // anything else reverts alternate credentials and calls onError.
                            default:
                            case 24: // "você não tem permissão para este recurso"
                            case 32: // "o usuário é uma conta de sistema e não pode ser manipulado"
                            case 33:
                            case 34:
                            case 35:
                            case 36:
                            case 37:
                            case 38:
                            case 39:
                            case 40:
                                ExceptionWindow errorWindow = new ExceptionWindow(se);
                                DialogResult status = errorWindow.ShowDialog();
                                if (status == DialogResult.Retry) {
                                    retry = true;
                                } else {
                                    retry = false;
                                    if (username != null || password != null) {
                                        conn.Auth();
                                    }
                                    if (onError != null) onError();
                                }
                                break;
                        }
                    } finally {
                        this.ProgramState = AppState.Default;
                        if (authdialog != null) {
                            authdialog.Dispose();
                            authdialog = null;
                        }
                        if (forceExit) {
                            // SilentExit goes through DoExit(true), which posts Close with
                            // BeginInvoke when this runs off the UI thread.
                            DoAction(ContainerActions.SilentExit);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Registra as views de uma funcionalidade
        /// </summary>
        /// <param name="views"></param>
        private void RegisterViews(IView[] views)
        {
            // Hands each of a module's views to the inherited registry, and UnregisterViews below
            // does the reverse at unload.
            foreach (IView view in views) {
                this.RegisterView(view);
            }
        }

        private void UnregisterViews(IView[] views)
        {
            foreach (IView view in views) {
                this.UnregisterView(view);
            }
        }

        /// <summary>
        /// Adds the module's toolbar button and its sidebar items. Each button goes in right before
        /// the anchor separator, so buttons appear left to right in registration order.
        /// </summary>
        private void RegisterContext(string moduleName, string moduleLabel, ContextInformation context)
        {
            Image image = context.ContextMenubarIcon;
            ModuleButton button = new ModuleButton(moduleName, moduleLabel, image, new EventHandler(
                delegate(object sender, EventArgs e)
                {
                    // Clicks do nothing for a plugin the server marks as not in use. The core
                    // module "norlalor" is always selectable.
                    if (moduleName == "norlalor" || this.myConnection.Plugins[moduleName].InUse) {
                        // Selecting through the button name reaches SelectContext(string), which
                        // rebuilds the menu and sidebar for that module.
                        this.SelectContext(((ModuleButton)sender).ModuleName);
                    }
                }
            ));

            button.Padding = new Padding(4);
            this.ToolBar.Items.Insert(this.ToolBar.Items.IndexOf(this.InsertModulesBeforeThisItem), button);

            // Registra itens de sidebar
            foreach (SidebarItem item in context.SidebarItems) {
                // Only items with at least one link label go into the sidebar, and they start
                // hidden; SelectContext shows them when their module becomes current.
                if (item.LinkLabelCount > 0) {
                    this.Sidebar.Add(item);
                    item.Visible = false;
                }
            }
        }

        /// <summary>
        /// Removes only the module's toolbar button; its sidebar items and menu are not touched
        /// here.
        /// </summary>
        private void UnregisterContext(string moduleName)
        {
            // Remove o botão do módulo na toolbar
            ModuleButton p = null;
            foreach (ToolStripItem item in this.ToolBar.Items) {
                if ((item is ModuleButton) && ((ModuleButton)item).ModuleName == moduleName) {
                    p = (ModuleButton)item;
                    break;
                }
            }
            this.ToolBar.Items.Remove(p);
        }

        /// <summary>
        /// Case-insensitive substring match against every column of the row. Example: filter "adm"
        /// matches a row whose second column is "Administrators". An empty filter matches any row.
        /// </summary>
        public override bool CheckFilter(System.Windows.Forms.ListViewItem lvi)
        {
            foreach (System.Windows.Forms.ListViewItem.ListViewSubItem s in lvi.SubItems) {
                if (s.Text.ToLower().Contains(this.Search.Text.ToLower())) {
                    return true;
                }
            }
            return false;
        }

        public override string GetFilter()
        {
            // Invoke blocks the calling thread until the UI thread has read the text, then returns
            // it as the result.
            if (this.InvokeRequired) {
                return (this.Invoke(new GetFilterDelegate(this.GetFilter)) as string);
            } else {
                return this.Search.Text;
            }
        }

        /// <summary>
        /// Sets the filter from code with the same effect as typing it: highlight when non-empty
        /// and a restarted debounce. Unlike the search handlers, it does not save the term to the
        /// configuration.
        /// </summary>
        public override void SetFilter(string filter)
        {
            if (this.InvokeRequired) {
                this.Invoke(new SetFilterDelegate(this.SetFilter), new object[] { filter });            
            } else {
                this.Search.Text = filter;
                if (this.Search.Text != "") {
                    // The highlight marks an active filter; an empty box goes back to the normal
                    // window colour.
                    this.Search.BackColor = Color.FromArgb(255, 222, 123);
                } else {
                    this.Search.BackColor = SystemColors.Window;
                }
                // reset timer
                this.tmrDispatchFilterChange.Enabled = false;
                this.tmrDispatchFilterChange.Enabled = true;
            }
        }

        /// <summary>
        /// Maps container actions onto DoExit and DoLogout, where the Silent variants skip the
        /// confirmation prompt; any other action is ignored.
        /// </summary>
        public override void DoAction(ContainerActions action)
        {
            switch (action) {
                case ContainerActions.Exit:
                    this.DoExit(false);
                    break;
                case ContainerActions.Logoff:
                    this.DoLogout(false);
                    break;
                case ContainerActions.SilentLogoff:
                    this.DoLogout(true);
                    break;
                case ContainerActions.SilentExit:
                    this.DoExit(true);
                    break;

            }
        }

        public override void SelectContext(string context)
        {
            this.SelectContext(context, true);
        }

        /// <summary>
        /// A name that matches no loaded module returns without changing anything, while null
        /// clears the context. Pending work in every sidebar item is ended and all items are hidden
        /// before the new module's items are shown.
        /// </summary>
        public override void SelectContext(string context, bool changeCurrentView)
        {
            IClientModule module = null;
            module = this.myLoadedModules.Find(
                delegate(IClientModule c)
                {
                    return c.GetModuleName() == context;
                }
            );
            // A null context passes this check on purpose: it hides everything and leaves
            // currentContext null, which is how closing the window clears the screen.
            if (module == null && context != null) {
                return;
            }
            // Exit the context, to cancel pending operations
            foreach (SidebarItem item in this.Sidebar.GetItems()) {
                item.ExitContext();
            }

            // Lock while making changes to sidebar
            this.Sidebar.BeginUpdate();

            // mask sidebar items
            foreach (SidebarItem item in this.Sidebar.Controls) {
                item.Visible = false;
            }

            if (context != null) {
                // recreate menu
                this.CreateModuleMenu(module);

                // show sidebar items
                foreach (SidebarItem item in module.GetContextInformation().SidebarItems) {
                    item.Visible = true;
                }

                // marca view (se houver)
                if (changeCurrentView) {
                    // With the welcome page turned off in the configuration, the module's
                    // alternate view opens instead of its default one.
                    if (Program.Configuration.UI.DisableWelcome) {
                        this.NavigateTo(module.GetAlternateViewType(), null);
                    } else {
                        this.NavigateTo(module.GetDefaultViewType(), null);
                    }
                }
                this.Sidebar.EndUpdate();

                // check context button
                foreach (ToolStripItem item in this.ToolBar.Items) {
                    if (item is ModuleButton) {
                        if (((ModuleButton)item).ModuleName == context) {
                            ((ModuleButton)item).Checked = true;
                        } else {
                            ((ModuleButton)item).Checked = false;
                        }
                    }
                }
            }
            this.currentContext = context;
        }

        public override void SelectContext(string context, Type viewType)
        {
            this.SelectContext(context, viewType, true);
        }

        /// <summary>
        /// Unlike the two-argument overload, this rebuilds the sidebar from scratch and calls
        /// EnterContext on each item, then navigates to the given view type. It leaves the module
        /// menu and the toolbar check marks as they were.
        /// </summary>
        public override void SelectContext(string context, Type viewType, bool changeCurrentView)
        {
            IClientModule module = null;
            module = this.myLoadedModules.Find(
                delegate(IClientModule c)
                {
                    return c.GetModuleName() == context;
                }
            );
            if (module == null && context != null) {
                return;
            }

            // Exit the context, to cancel pending operations
            foreach (SidebarItem item in this.Sidebar.GetItems()) {
                item.ExitContext();
            }

            // clear sidebar items
            this.Sidebar.ClearItems();

            if (context != null) {
                // show sidebar items
                foreach (SidebarItem item in module.GetContextInformation().SidebarItems) {
                    // Items without link labels are skipped, the same rule RegisterContext uses.
                    if (item.LinkLabelCount > 0) {
                        this.Sidebar.Add(item);
                        item.EnterContext();
                    }
                }
                this.Sidebar.RefreshStates();

                // marca view (se houver)
                if (changeCurrentView) {
                    this.NavigateTo(viewType, null);
                }
            }
            this.currentContext = context;
        }

        /// <summary>
        /// Without a connection, the login flow runs first; a cancel marks the exit as confirmed so
        /// FormClosing closes without asking.
        /// </summary>
        private void MainWindow_Load(object sender, EventArgs e)
        {
            if (this.myConnection == null) {
                DialogResult result = this.ShowConnectionDialog();
                if (result != DialogResult.OK) {
                    myExitConfirmed = true;
                    this.Close();
                }
            }

            // applica configs, se tiver conectado
            if (this.myConnection != null) {
                this.ApplyConfig();

                // The first entry of myLoadedModules is the first module that passed its version
                // check, and it becomes the starting context.
                if (this.myLoadedModules.Count > 0) {
                    this.Text = this.ProductName + " - " + this.myConnection.ServerInformation.Host;
                    this.SelectContext(this.myLoadedModules[0].GetModuleName());
                }
            }


            // The report opens without blocking, owned by this window, and lists every discovered
            // module with its version status.
            if(moduleNotLoaded){
                LoadedModulesWindow plgnLstWin = new LoadedModulesWindow(loadedModules);
                plgnLstWin.Show(this);
            }            
        }

        /// <summary>
        /// After a successful login the same LoginWindow stays open as a non-modal splash that
        /// shows progress while modules load. It is closed and disposed before the method returns
        /// the dialog result.
        /// </summary>
        public DialogResult ShowConnectionDialog()
        {
            DialogResult result;
            using (LoginWindow login = new LoginWindow(loadParameters)) {
                login.SplashMode = false;
                result = login.ShowDialog();
                if (result == DialogResult.OK) {
                    login.SplashMode = true;
                    login.SAVersion = login.ConnectionObject.ServerVersion;
                    login.Version = Program.Version;

                    MilaRo.License licEntry = login.ConnectionObject.LicenseInformation;
                    login.License = licEntry.Owner != null ? login.ConnectionObject.LicenseInformation.Owner : LocalizationProvider.GetToken("Unlicensed");
                    // No valid flag gives Invalid. A set expiration in the past gives Expired; for
                    // example, a valid licence that expired yesterday is Expired.
                    // DateTime.MinValue counts as no expiration and stays Valid.
                    login.LicenseStatus = (licEntry.Valid ? (licEntry.Expiration != DateTime.MinValue && licEntry.Expiration < DateTime.Now ? LicenseState.Expired : LicenseState.Valid) : LicenseState.Invalid);

                    login.Show();// modal = false
                    login.Refresh();

                    login.StatusLine = String.Format(LocalizationProvider.GetToken("LoadingModulesStatus"), "Norlalor");

                    // Os módulos verificam se há conexão ativa no servidor para inicializar
                    // é seguro iniciar com o modo offline
                    this.AttachToServer(login.ConnectionObject);
                    User logged = null;

                    List<string> initPlugins = new List<string>();
                    // "milaro" is always enabled. The other enabled plugins come from the
                    // logged-in user's plugin list.
                    initPlugins.Add("milaro");
                    // Fetches the user record for the logged-in name. Any failure is swallowed,
                    // leaving logged null, so only "milaro" stays enabled.
                    try {
                        this.WrapServerCall(
                            delegate
                            {
                                logged = login.ConnectionObject.Users[login.ConnectionObject.Username];
                            },
                            null,
                            ServiceWrapperBehaviorFlags.ThrowAuthExceptions
                        );
                    } catch {
                        ;
                    }
                    if (logged != null) {
                        initPlugins.AddRange(logged.Plugins);
                    }

                    // Assemblies already loaded are searched first; each server plugin may then
                    // add a client DLL named after it in the base directory, for example plugin
                    // "fw" loads "fwClient.dll".
                    this.InitializeModules();
                    foreach (Plugin plugin in login.ConnectionObject.Plugins) {
                        string path = AppDomain.CurrentDomain.BaseDirectory + plugin.Name + "Client.dll";
                        if (File.Exists(path)) {
                            try {
                                Assembly reference = Assembly.LoadFile(path);
                                // The status line shows the plugin name with its first letter
                                // upper-cased, e.g. "fw" becomes "Fw".
                                login.StatusLine = String.Format(LocalizationProvider.GetToken("LoadingModulesStatus"), plugin.Name.Substring(0, 1).ToUpper() + plugin.Name.Substring(1, plugin.Name.Length - 1));
                                this.LoadModuleFrom(reference);
                                // Plugins with no interface, or missing from the user's list, keep
                                // their button and menu but have them disabled.
                                if (plugin.Interface == null || !initPlugins.Contains(plugin.Name)) {
                                    this.DisableContext(plugin.Name);
                                }
                            } catch {
                            }
                        }
                    }

                    // Clears the login window's reference to the connection, which this window now
                    // holds, before the login window is closed and disposed.
                    login.ConnectionObject = null;
                    login.StatusLine = LocalizationProvider.GetToken("ConnectedStatus");
                }
                login.Close();
            }
            return result;
        }

        /// <summary>
        /// The old watch is removed from the old connection before the base class attaches the new
        /// one; the new watch is then created on the new connection and listens for event messages.
        /// </summary>
        public override void AttachToServer(RemoteServer connection)
        {
            if (this.myConnection != null && this.myWatch != null) {
                this.myConnection.Watches.Remove(this.myWatch);
            }
            base.AttachToServer(connection);
            this.myWatch = this.myConnection.Watches.Create();
            this.myWatch.Type = WatchTypes.EventMessage;
            this.myWatch.ServerEvent += Watch_ServerEvent;
        }

        /// <summary>
        /// Handles server event messages on the UI thread; Invoke blocks the watch's thread until
        /// the handler has finished.
        /// </summary>
        private void Watch_ServerEvent(object sender, WatchEventArgs e)
        {
            if (this.InvokeRequired) {
                this.Invoke(new WatchEventHandler(this.Watch_ServerEvent), new object[] { sender, e } );
                return;
            }
            if (e.Message is EventMessage) {
                EventMessage ev = (EventMessage)e.Message;
                if (ev.Type == WatchTypes.EventMessage) {
                    // The affected plugin's name is read from the "plugin" element of the message
                    // document.
                    string pluginName = e.Message.Document.DocumentElement["plugin"].InnerText;
                    switch (ev.Code) {
                        case WatchCodes.PluginLoaded:
                            // When a plugin loads, the user's plugin list is fetched again, and
                            // the context is enabled only if that list, or the always-present
                            // "milaro", names it.
                            User logged = null;

                            List<string> initPlugins = new List<string>();
                            initPlugins.Add("milaro");
                            try {
                                this.WrapServerCall(
                                    delegate
                                    {
                                        logged = this.myConnection.Users[this.myConnection.Username];
                                    },
                                    null,
                                    ServiceWrapperBehaviorFlags.ThrowAuthExceptions
                                );
                            } catch {
                                ;
                            }
                            if (logged != null) {
                                initPlugins.AddRange(logged.Plugins);
                            }

                            if (initPlugins.Contains(pluginName)) {
                                this.EnableContext(pluginName);
                            }
                            break;
                        case WatchCodes.PluginUnloaded:
                            this.DisableContext(pluginName);
                            break;
                    }
                }
            }

            // passa o evento para as sidebars também
            foreach (SidebarItem item in this.Sidebar.Controls) {
                item.DispatchServerEvent(e);
            }
        }

        private void DisableContext(string context)
        {
            // If the current context is being disabled, the view first switches to the core module
            // and the user is told why. The core module itself is never switched away from here.
            if (this.currentContext == context && context != "norlalor") {
                this.SelectContext("norlalor");
                MessageBox.Show(LocalizationProvider.GetToken("PluginContextUnloaded"), "Norlalor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // Only one module menu exists at a time, so this finds a menu only when the named
            // module is the one shown.
            foreach (ToolStripMenuItem menuItem in this.MenuBar.Items) {
                if ((string)menuItem.Tag == context) {
                    menuItem.Enabled = false;
                    break;
                }
            }
            foreach (ToolStripItem item in this.ToolBar.Items) {
                if ((item is ModuleButton) && ((ModuleButton)item).ModuleName == context) {
                    item.Enabled = false;
                    break;
                }
            }
        }

        /// <summary>
        /// The reverse of DisableContext, without the context switch or the message.
        /// </summary>
        private void EnableContext(string context)
        {
            foreach (ToolStripMenuItem menuItem in this.MenuBar.Items) {
                if ((string)menuItem.Tag == context) {
                    menuItem.Enabled = true;
                    break;
                }
            }
            foreach (ToolStripItem item in this.ToolBar.Items) {
                if ((item is ModuleButton) && ((ModuleButton)item).ModuleName == context) {
                    item.Enabled = true;
                    break;
                }
            }
        }

        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // DoExit, DoLogout and a cancelled login set the flag first, so their close does not
            // ask twice; the default button is No.
            if (!this.myExitConfirmed) {
                DialogResult response = MessageBox.Show(
                    LocalizationProvider.GetToken("ExitPrompt"),
                    "Norlalor",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2
                );
                if (response == DialogResult.No) {
                    e.Cancel = true;
                    return;
                }
            }
            this.myExitConfirmed = true;
            if (this.myConnection != null) {
                try {
                    // Clears the context and view, then repaints and pumps messages so the empty
                    // window is drawn before unloading and disconnecting. All errors are swallowed
                    // so the close always goes ahead.
                    this.Sidebar.BeginUpdate();
                    this.SelectContext(null);
                    this.NavigateTo((IView)null, null);
                    this.Sidebar.EndUpdate();
                    this.Invalidate();
                    Application.DoEvents();

                    try {
                        this.UnloadModules();
                    } catch {
                    }

                    this.myConnection.Disconnect();
                } catch {
                }
            }
        }

        /// <summary>
        /// For each initialised module, its toolbar button is removed and its views are
        /// unregistered before Terminate is called. myLoadedModules itself is not emptied.
        /// </summary>
        private void UnloadModules()
        {
            foreach (IClientModule module in this.myLoadedModules) {
                this.UnregisterContext(module.GetModuleName());
                this.UnregisterViews(module.GetViews());

                module.Terminate();
            }
        }

        private void NavigationBack_Click(object sender, EventArgs e)
        {
            this.Back();
        }

        private void NavigationForward_Click(object sender, EventArgs e)
        {
            this.Forward();
        }

        /// <summary>
        /// Back is enabled past the first breadcrumb and Forward before the last one. Example:
        /// three breadcrumbs at position 2 enables Back and disables Forward; an empty list
        /// disables both.
        /// </summary>
        private void RefreshNavigationButtonsState()
        {
            this.NavigationBack.Enabled = this.myNavigationPosition > 0;
            this.NavigationForward.Enabled = this.myNavigationPosition < myNavigationBreadcrumbs.Count - 1;
        }

        /// <summary>
        /// Back, Forward and CreateBreadcrumbs each call the base first, because the base moves the
        /// position or the list that the button state is computed from.
        /// </summary>
        public override void Back()
        {
            base.Back();
            this.RefreshNavigationButtonsState();
        }

        public override void Forward()
        {
            base.Forward();
            this.RefreshNavigationButtonsState();
        }

        protected override void CreateBreadcrumbs(IView view, object[] parameters, object[] exitParameters)
        {
            base.CreateBreadcrumbs(view, parameters, exitParameters);
            this.RefreshNavigationButtonsState();
        }



        /// <summary>
        /// A null array resets the counter and hides the icon. Any other array is counted, but only
        /// the first one since the last reset is kept for the icon's click; for example, after
        /// three notifications the tooltip shows 3 and a click opens the first one.
        /// </summary>
        public override void Notify(object[] parameters)
        {
            if (parameters == null) {
                base.Notify(parameters);
                myNotificationCount = 0;
                myNotification = null;
                this.NotificationIcon.Visible = false;
                this.NotificationIcon.ToolTipText = "";
            } else {
                base.Notify(parameters);                
                if (myNotification == null) {
                    myNotification = parameters;
                }
                myNotificationCount++;
                this.NotificationIcon.Visible = true;
                this.NotificationIcon.ToolTipText = String.Format(LocalizationProvider.GetToken("NotificationTooltip"), myNotificationCount);
            }
        }

        private void NotificationIcon_Click(object sender, EventArgs e)
        {
            // A click acts only on a two-element notification whose first element is a concrete
            // ViewBase subtype, and passes the whole array to that view. The counter and icon are
            // left as they are.
            if (myNotification != null && myNotification.Length == 2) {
                Type viewType = myNotification[0] as Type;
                if (viewType != null && typeof(ViewBase).IsAssignableFrom(viewType) && viewType != typeof(ViewBase) ) {
                    this.NavigateTo(myNotification[0] as Type, myNotification);
                }
            }
        }

        /// <summary>
        /// Clears like Notify(null) but does not call the base or reset the tooltip text.
        /// </summary>
        public void HideNotificationIcon()
        {
            myNotificationCount = 0;
            NotificationIcon.Visible = false;
            myNotification = null;
        }

        /// <summary>
        /// Opens the default view of the current module; when no context is selected, nothing
        /// happens.
        /// </summary>
        private void NavigationHome_Click(object sender, EventArgs e)
        {
            IClientModule activeModule = this.myLoadedModules.Find(
                delegate(IClientModule icm)
                {
                    return icm.GetModuleName() == this.currentContext;
                }
            );
            if (activeModule != null) {
                Type viewType = activeModule.GetDefaultViewType();
                this.NavigateTo(viewType, null);
            }
        }

        /// <summary>
        /// Runs on user typing: it updates the highlight and restarts the debounce. The term is
        /// saved only when the box loses focus.
        /// </summary>
        private void Search_TextUpdate(object sender, EventArgs e)
        {
            if (this.Search.Text != "") {
                this.Search.BackColor = Color.FromArgb(255, 222, 123);
            } else {
                this.Search.BackColor = SystemColors.Window;
            }

            this.tmrDispatchFilterChange.Enabled = false;
            this.tmrDispatchFilterChange.Enabled = true;
        }

        /// <summary>
        /// Clears the filter, saves the empty term, and lets the debounce notify the current view.
        /// </summary>
        private void ClearSearch_Click(object sender, EventArgs e)
        {
            this.Search.Text = "";
            this.Search.BackColor = SystemColors.Window;
            Program.Configuration.UI.Search.CurrentTerm = this.Search.Text;

            this.tmrDispatchFilterChange.Enabled = false;
            this.tmrDispatchFilterChange.Enabled = true;
        }

        /// <summary>
        /// A non-empty term is added to the saved history and the dropdown is rebuilt from it; the
        /// current text is saved either way.
        /// </summary>
        private void Search_Leave(object sender, EventArgs e)
        {
            if (this.Search.Text != "") {
                Program.Configuration.UI.Search.AddTerm(this.Search.Text);
            }
            this.LoadSearchTerms();
            Program.Configuration.UI.Search.CurrentTerm = this.Search.Text;

            this.tmrDispatchFilterChange.Enabled = false;
            this.tmrDispatchFilterChange.Enabled = true;
        }

        /// <summary>
        /// Replaces the dropdown entries with the terms stored in the configuration.
        /// </summary>
        private void LoadSearchTerms()
        {
            this.Search.Items.Clear();
            Array.ForEach(Program.Configuration.UI.Search.Terms, delegate(string s) { this.Search.Items.Add(s); });
        }

        /// <summary>
        /// Picking a history entry applies it like typing would, and also saves it as the current
        /// term.
        /// </summary>
        private void Search_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.Search.Text != "") {
                this.Search.BackColor = Color.FromArgb(255, 222, 123);
            } else {
                this.Search.BackColor = SystemColors.Window;
            }
            Program.Configuration.UI.Search.CurrentTerm = this.Search.Text;

            this.tmrDispatchFilterChange.Enabled = false;
            this.tmrDispatchFilterChange.Enabled = true;
        }

        /// <summary>
        /// Reuses LoginWindow in about mode, filled with client, server and licence details from
        /// the live connection.
        /// </summary>
        private void itmAbout_Click(object sender, EventArgs e)
        {
            LoginWindow about = new LoginWindow(loadParameters);
            about.Version = Program.Version;
            about.SAVersion = myConnection.ServerVersion;
            about.License = myConnection.LicenseInformation.Owner != null ? myConnection.LicenseInformation.Owner : LocalizationProvider.GetToken("Unlicensed");
            about.AboutMode = true;
            about.ShowDialog();
        }


        private void itmExit_Click(object sender, EventArgs e)
        {
            this.DoExit(false);
        }

        /// <summary>
        /// Silent mode skips the prompt. Exit state makes pending and future wrapped calls return
        /// at once, and exit is marked confirmed so FormClosing does not ask again.
        /// </summary>
        private void DoExit(bool silent)
        {
            DialogResult answer;
            if (silent) {
                answer = DialogResult.Yes;
            } else {
                answer = MessageBox.Show(
                    LocalizationProvider.GetToken("ExitPrompt"),
                    "Norlalor",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2
                );
            }

            if (answer == DialogResult.Yes) {
                this.ProgramState = AppState.Exit;
                myExitConfirmed = true;
                myLoginAgain = false;
                // Off the UI thread, Close is posted with BeginInvoke and runs later on the UI
                // thread, so this method returns before the window closes.
                if (this.InvokeRequired) {
                    TaskHandler closehelper = null;
                    if (closehelper == null) {
                        closehelper = new TaskHandler(
                            delegate()
                            {
                                this.Close();
                            }
                        );
                    }
                    this.BeginInvoke(closehelper);
                } else {
                    this.Close();
                }
            }
        }

        private void itmLogout_Click(object sender, EventArgs e)
        {
            this.DoLogout(false);
        }

        /// <summary>
        /// Mirrors DoExit, but the prompt names the server host and LoginAgain is set to true.
        /// </summary>
        private void DoLogout(bool silent)
        {
            DialogResult answer;
            if (silent) {
                answer = DialogResult.Yes;
            } else {
                answer = MessageBox.Show(
                    String.Format(LocalizationProvider.GetToken("LogoutPrompt"), this.myConnection.RemoteHost),
                    "Norlalor",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2
                );
            }

            if (answer == DialogResult.Yes) {
                this.ProgramState = AppState.Exit;
                myExitConfirmed = true;
                myLoginAgain = true;
                if (this.InvokeRequired) {
                    TaskHandler closehelper = null;
                    if (closehelper == null) {
                        closehelper = new TaskHandler(
                            delegate()
                            {
                                this.Close();
                            }
                        );
                    }
                    this.BeginInvoke(closehelper);
                } else {
                    this.Close();
                }
            }
        }

        private void itmLicence_Click(object sender, EventArgs e)
        {
            this.DoLicenseImport();
        }

        /// <summary>
        /// Finds the license view among the core module's views and runs its import; if the core
        /// module is not loaded, nothing happens.
        /// </summary>
        private void DoLicenseImport()
        {
            foreach (IClientModule module in this.myLoadedModules) {
                if (module.GetModuleName() == "norlalor") {
                    foreach (IView view in module.GetViews()) {
                        if (view is WindowsClient.Presentation.Views.SAConfig.SALicenseView) {
                            ((WindowsClient.Presentation.Views.SAConfig.SALicenseView)view).Import();
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the import of the first SAConfigView1 among the core module's views, the same view
        /// that DoExport and DoCommit use.
        /// </summary>
        private void itmImport_Click(object sender, EventArgs e)
        {
            foreach (IClientModule module in this.myLoadedModules) {
                if (module.GetModuleName() == "norlalor") {
                    foreach (IView view in module.GetViews()) {
                        if (view is WindowsClient.Presentation.Views.SAConfig.SAConfigView1) {
                            ((WindowsClient.Presentation.Views.SAConfig.SAConfigView1)view).Import();
                            return;
                        }
                    }
                }
            }
        }

        private void itmExport_Click(object sender, EventArgs e)
        {
            this.DoExport();
        }

        private void DoExport()
        {
            foreach (IClientModule module in this.myLoadedModules) {
                if (module.GetModuleName() == "norlalor") {
                    foreach (IView view in module.GetViews()) {
                        if (view is WindowsClient.Presentation.Views.SAConfig.SAConfigView1) {
                            ((WindowsClient.Presentation.Views.SAConfig.SAConfigView1)view).Export();
                            return;
                        }
                    }
                }            
            }
        }

        private void itmCommit_Click(object sender, EventArgs e)
        {
            this.DoCommit();
        }

        private void DoCommit()
        {
            foreach (IClientModule module in this.myLoadedModules) {
                if (module.GetModuleName() == "norlalor") {
                    foreach (IView view in module.GetViews()) {
                        if (view is WindowsClient.Presentation.Views.SAConfig.SAConfigView1) {
                            ((WindowsClient.Presentation.Views.SAConfig.SAConfigView1)view).Commit();
                            return;
                        }
                    }
                }
            }
        }

        private void Logout_Click(object sender, EventArgs e)
        {
            this.DoLogout(false);
        }

        private void Exit_Click(object sender, EventArgs e)
        {
            this.DoExit(false);
        }

        private void BlackboardExport_Click(object sender, EventArgs e)
        {
            this.DoExport();
        }

        private void BlackboardCommit_Click(object sender, EventArgs e)
        {
            this.DoCommit();
        }

        /// <summary>
        /// Toggles between mode 1 and mode 0, and any other stored value becomes 1; ApplyConfig
        /// then restyles the toolbar.
        /// </summary>
        private void ShowLabels_Click(object sender, EventArgs e)
        {
            Program.Configuration.UI.Toolbar.DisplayMode = Program.Configuration.UI.Toolbar.DisplayMode == 1 ? (byte)0 : (byte)1;
            this.ApplyConfig();
        }

        /// <summary>
        /// The user lookup runs as a wrapped call whose failures are swallowed. The special
        /// "milaro" account gets a localised default name, and an empty or missing real name falls
        /// back to the connection's login name.
        /// </summary>
        public override void UpdateStatusBar()
        {            
            base.UpdateStatusBar();

            // get user name
            User user = null;
            string userName = null;
            try {
                this.WrapServerCall(
                    delegate()
                    {
                        this.myConnection.ServerInformation.Refresh();
                        // The "milaro" account has no user record, so a localised default name
                        // is shown instead.
                        if (this.myConnection.ServerInformation.User != "milaro") {
                            user = this.myConnection.Users[this.myConnection.ServerInformation.User];
                            userName = user.RealName;
                        } else {
                            userName = LocalizationProvider.GetToken("DefaultUserName");
                        }
                    },
                    null,
                    ServiceWrapperBehaviorFlags.ThrowAuthExceptions
                );
            } catch {
            } 
            if (userName == null || userName == "") {
                userName = this.myConnection.Username;
            }
            this.StatusUsername.Text = String.Format(LocalizationProvider.GetToken("StatusUser"), userName);

            // These read ServerInformation as it stands after the refresh above, or as before if
            // that call failed.
            this.StatusUsers.Text = String.Format(LocalizationProvider.GetToken("StatusUsers"), this.myConnection.ServerInformation.Users);
            this.StatusServer.Text = String.Format(LocalizationProvider.GetToken("StatusServer"), this.myConnection.ServerInformation.Host, this.myConnection.ServerInformation.Version);
        }

        /// <summary>
        /// The menu item and the toolbar help button open the same help file index.
        /// </summary>
        private void itmHelpTopics_Click(object sender, EventArgs e)
        {
            Help.ShowHelpIndex(this, "norlalor.chm");
        }

        private void NavigationHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelpIndex(this, "norlalor.chm");
        }

        private void MainWindow_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Ctrl+F moves focus to the search box; KeyPreview, set in InitializeComponent, lets the
        /// form see the key before the focused control does.
        /// </summary>
        private void MainWindow_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.F) {
                e.Handled = true;
                this.Search.Focus();
            }
        }

        /// <summary>
        /// One-shot tick: the timer stops itself before notifying the view. Example: typing "abc"
        /// quickly restarts the timer at each key, so FilterChanged runs once, 200 ms after the
        /// last key.
        /// </summary>
        private void tmrDispatchFilterChange_Tick(object sender, EventArgs e)
        {
            this.tmrDispatchFilterChange.Enabled = false;
            if (this.CurrentView != null) {
                this.CurrentView.FilterChanged();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and connects every event handler used above. It places
        /// the inherited Views area beside the sidebar, sets the toolbar order around the anchor
        /// separator, sets the 200 ms filter interval and turns on KeyPreview.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            this.Sidebar = new WindowsClient.Presentation.Controls.Sidebar();
            this.StatusBar = new System.Windows.Forms.StatusStrip();
            this.StatusUsername = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusServer = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusUsers = new System.Windows.Forms.ToolStripStatusLabel();
            this.NotificationIcon = new System.Windows.Forms.ToolStripStatusLabel();
            this.MenuBar = new System.Windows.Forms.MenuStrip();
            this.ServerMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.itmLogout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.itmLicence = new System.Windows.Forms.ToolStripMenuItem();
            this.itmCommit = new System.Windows.Forms.ToolStripMenuItem();
            this.itmImport = new System.Windows.Forms.ToolStripMenuItem();
            this.itmExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.itmExit = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.itmHelpTopics = new System.Windows.Forms.ToolStripMenuItem();
            this.itmDiv1 = new System.Windows.Forms.ToolStripSeparator();
            this.itmAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolBar = new System.Windows.Forms.ToolStrip();
            this.ToolBarContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ShowLabels = new System.Windows.Forms.ToolStripMenuItem();
            this.NavigationBack = new System.Windows.Forms.ToolStripButton();
            this.NavigationForward = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.NavigationHome = new System.Windows.Forms.ToolStripButton();
            this.NavigationHelp = new System.Windows.Forms.ToolStripButton();
            this.Logout = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.BlackboardCommit = new System.Windows.Forms.ToolStripButton();
            this.BlackboardExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.InsertModulesBeforeThisItem = new System.Windows.Forms.ToolStripSeparator();
            this.SearchLabel = new System.Windows.Forms.ToolStripLabel();
            this.Search = new System.Windows.Forms.ToolStripComboBox();
            this.ClearSearch = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.Exit = new System.Windows.Forms.ToolStripButton();
            this.tmrDispatchFilterChange = new System.Windows.Forms.Timer(this.components);
            this.StatusBar.SuspendLayout();
            this.MenuBar.SuspendLayout();
            this.ToolBar.SuspendLayout();
            this.ToolBarContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // Views
            // 
            this.Views.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Views.BackColor = System.Drawing.SystemColors.Window;
            this.Views.Dock = System.Windows.Forms.DockStyle.None;
            this.Views.Location = new System.Drawing.Point(211, 63);
            this.Views.Size = new System.Drawing.Size(740, 578);
            // 
            // Sidebar
            // 
            this.Sidebar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.Sidebar.BackColor = System.Drawing.SystemColors.Window;
            this.Sidebar.Location = new System.Drawing.Point(1, 63);
            this.Sidebar.Name = "Sidebar";
            this.Sidebar.Size = new System.Drawing.Size(209, 578);
            this.Sidebar.TabIndex = 3;
            // 
            // StatusBar
            // 
            this.StatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusUsername,
            this.StatusServer,
            this.StatusUsers,
            this.NotificationIcon});
            this.StatusBar.Location = new System.Drawing.Point(0, 644);
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Size = new System.Drawing.Size(952, 22);
            this.StatusBar.TabIndex = 5;
            // 
            // StatusUsername
            // 
            this.StatusUsername.Name = "StatusUsername";
            this.StatusUsername.Size = new System.Drawing.Size(312, 17);
            this.StatusUsername.Spring = true;
            this.StatusUsername.Text = "User: xxx";
            this.StatusUsername.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // StatusServer
            // 
            this.StatusServer.Name = "StatusServer";
            this.StatusServer.Size = new System.Drawing.Size(312, 17);
            this.StatusServer.Spring = true;
            this.StatusServer.Text = "Server: xxx";
            this.StatusServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // StatusUsers
            // 
            this.StatusUsers.Name = "StatusUsers";
            this.StatusUsers.Size = new System.Drawing.Size(312, 17);
            this.StatusUsers.Spring = true;
            this.StatusUsers.Text = "Users: xxx";
            this.StatusUsers.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // NotificationIcon
            // 
            this.NotificationIcon.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.NotificationIcon.Image = global::WindowsClient.Properties.Resources.alerta;
            this.NotificationIcon.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.NotificationIcon.Name = "NotificationIcon";
            this.NotificationIcon.Size = new System.Drawing.Size(16, 17);
            this.NotificationIcon.Text = "Notificação de Alerta";
            this.NotificationIcon.Visible = false;
            this.NotificationIcon.Click += new System.EventHandler(this.NotificationIcon_Click);
            // 
            // MenuBar
            // 
            this.MenuBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ServerMenu,
            this.HelpMenu});
            this.MenuBar.Location = new System.Drawing.Point(0, 0);
            this.MenuBar.Name = "MenuBar";
            this.MenuBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.MenuBar.Size = new System.Drawing.Size(952, 24);
            this.MenuBar.TabIndex = 6;
            this.MenuBar.Text = "menuStrip1";
            // 
            // ServerMenu
            // 
            this.ServerMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itmLogout,
            this.toolStripMenuItem1,
            this.itmLicence,
            this.itmCommit,
            this.itmImport,
            this.itmExport,
            this.toolStripMenuItem2,
            this.itmExit});
            this.ServerMenu.Name = "ServerMenu";
            this.ServerMenu.Size = new System.Drawing.Size(59, 20);
            this.ServerMenu.Text = "Servidor";
            // 
            // itmLogout
            // 
            this.itmLogout.Name = "itmLogout";
            this.itmLogout.ShortcutKeyDisplayString = "";
            this.itmLogout.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control)));
            this.itmLogout.Size = new System.Drawing.Size(275, 22);
            this.itmLogout.Text = "L&ogout do servidor...";
            this.itmLogout.Click += new System.EventHandler(this.itmLogout_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(272, 6);
            // 
            // itmLicence
            // 
            this.itmLicence.Name = "itmLicence";
            this.itmLicence.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.L | System.Windows.Forms.Keys.Control)));
            this.itmLicence.Size = new System.Drawing.Size(275, 22);
            this.itmLicence.Text = "Importar &licença...";
            this.itmLicence.Click += new System.EventHandler(this.itmLicence_Click);
            // 
            // itmCommit
            // 
            this.itmCommit.Name = "itmCommit";
            this.itmCommit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.itmCommit.Size = new System.Drawing.Size(275, 22);
            this.itmCommit.Text = "&Salvar configuração no servidor";
            this.itmCommit.Click += new System.EventHandler(this.itmCommit_Click);
            // 
            // itmImport
            // 
            this.itmImport.Name = "itmImport";
            this.itmImport.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control)));
            this.itmImport.Size = new System.Drawing.Size(275, 22);
            this.itmImport.Text = "&Importar configuração...";
            this.itmImport.Click += new System.EventHandler(this.itmImport_Click);
            // 
            // itmExport
            // 
            this.itmExport.Name = "itmExport";
            this.itmExport.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Control)));
            this.itmExport.Size = new System.Drawing.Size(275, 22);
            this.itmExport.Text = "&Exportar configuração...";
            this.itmExport.Click += new System.EventHandler(this.itmExport_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(272, 6);
            // 
            // itmExit
            // 
            this.itmExit.Name = "itmExit";
            this.itmExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Control)));
            this.itmExit.Size = new System.Drawing.Size(275, 22);
            this.itmExit.Text = "Sai&r";
            this.itmExit.Click += new System.EventHandler(this.itmExit_Click);
            // 
            // HelpMenu
            // 
            this.HelpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itmHelpTopics,
            this.itmDiv1,
            this.itmAbout});
            this.HelpMenu.Name = "HelpMenu";
            this.HelpMenu.Size = new System.Drawing.Size(47, 20);
            this.HelpMenu.Text = "Ajuda";
            // 
            // itmHelpTopics
            // 
            this.itmHelpTopics.Name = "itmHelpTopics";
            this.itmHelpTopics.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.itmHelpTopics.Size = new System.Drawing.Size(186, 22);
            this.itmHelpTopics.Text = "Tópicos da Ajuda";
            this.itmHelpTopics.Click += new System.EventHandler(this.itmHelpTopics_Click);
            // 
            // itmDiv1
            // 
            this.itmDiv1.Name = "itmDiv1";
            this.itmDiv1.Size = new System.Drawing.Size(183, 6);
            // 
            // itmAbout
            // 
            this.itmAbout.Name = "itmAbout";
            this.itmAbout.Size = new System.Drawing.Size(186, 22);
            this.itmAbout.Text = "Sobre o Norlalor...";
            this.itmAbout.Click += new System.EventHandler(this.itmAbout_Click);
            // 
            // ToolBar
            // 
            this.ToolBar.ContextMenuStrip = this.ToolBarContextMenu;
            this.ToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolBar.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.ToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NavigationBack,
            this.NavigationForward,
            this.toolStripSeparator1,
            this.NavigationHome,
            this.NavigationHelp,
            this.Logout,
            this.toolStripSeparator2,
            this.BlackboardCommit,
            this.BlackboardExport,
            this.toolStripSeparator4,
            this.toolStripSeparator3,
            this.InsertModulesBeforeThisItem,
            this.SearchLabel,
            this.Search,
            this.ClearSearch,
            this.toolStripSeparator5,
            this.Exit});
            this.ToolBar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.ToolBar.Location = new System.Drawing.Point(0, 24);
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.Padding = new System.Windows.Forms.Padding(1);
            this.ToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.ToolBar.Size = new System.Drawing.Size(952, 38);
            this.ToolBar.TabIndex = 7;
            // 
            // ToolBarContextMenu
            // 
            this.ToolBarContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ShowLabels});
            this.ToolBarContextMenu.Name = "ToolBarContextMenu";
            this.ToolBarContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.ToolBarContextMenu.ShowCheckMargin = true;
            this.ToolBarContextMenu.ShowImageMargin = false;
            this.ToolBarContextMenu.Size = new System.Drawing.Size(192, 26);
            // 
            // ShowLabels
            // 
            this.ShowLabels.Name = "ShowLabels";
            this.ShowLabels.Size = new System.Drawing.Size(191, 22);
            this.ShowLabels.Text = "Exibir rótulos de texto";
            this.ShowLabels.Click += new System.EventHandler(this.ShowLabels_Click);
            // 
            // NavigationBack
            // 
            this.NavigationBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.NavigationBack.Enabled = false;
            this.NavigationBack.Image = global::WindowsClient.Properties.Resources.toolbar_voltar;
            this.NavigationBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.NavigationBack.Margin = new System.Windows.Forms.Padding(0);
            this.NavigationBack.Name = "NavigationBack";
            this.NavigationBack.Padding = new System.Windows.Forms.Padding(4);
            this.NavigationBack.Size = new System.Drawing.Size(36, 36);
            this.NavigationBack.Text = "Voltar";
            this.NavigationBack.Click += new System.EventHandler(this.NavigationBack_Click);
            // 
            // NavigationForward
            // 
            this.NavigationForward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.NavigationForward.Enabled = false;
            this.NavigationForward.Image = global::WindowsClient.Properties.Resources.toolbar_avancar;
            this.NavigationForward.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.NavigationForward.Margin = new System.Windows.Forms.Padding(0);
            this.NavigationForward.Name = "NavigationForward";
            this.NavigationForward.Padding = new System.Windows.Forms.Padding(4);
            this.NavigationForward.Size = new System.Drawing.Size(36, 36);
            this.NavigationForward.Text = "Avançar";
            this.NavigationForward.Click += new System.EventHandler(this.NavigationForward_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Padding = new System.Windows.Forms.Padding(4);
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 36);
            // 
            // NavigationHome
            // 
            this.NavigationHome.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.NavigationHome.Image = global::WindowsClient.Properties.Resources.toolbar_tela_inicial;
            this.NavigationHome.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.NavigationHome.Margin = new System.Windows.Forms.Padding(0);
            this.NavigationHome.Name = "NavigationHome";
            this.NavigationHome.Padding = new System.Windows.Forms.Padding(4);
            this.NavigationHome.Size = new System.Drawing.Size(36, 36);
            this.NavigationHome.Text = "Tela Inicial";
            this.NavigationHome.Click += new System.EventHandler(this.NavigationHome_Click);
            // 
            // NavigationHelp
            // 
            this.NavigationHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.NavigationHelp.Image = global::WindowsClient.Properties.Resources.toolbar_ajuda;
            this.NavigationHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.NavigationHelp.Margin = new System.Windows.Forms.Padding(0);
            this.NavigationHelp.Name = "NavigationHelp";
            this.NavigationHelp.Padding = new System.Windows.Forms.Padding(4);
            this.NavigationHelp.Size = new System.Drawing.Size(36, 36);
            this.NavigationHelp.Text = "Ajuda";
            this.NavigationHelp.Click += new System.EventHandler(this.NavigationHelp_Click);
            // 
            // Logout
            // 
            this.Logout.AutoToolTip = false;
            this.Logout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Logout.Image = global::WindowsClient.Properties.Resources.toolbar_logoff;
            this.Logout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Logout.Margin = new System.Windows.Forms.Padding(0);
            this.Logout.Name = "Logout";
            this.Logout.Padding = new System.Windows.Forms.Padding(4);
            this.Logout.Size = new System.Drawing.Size(36, 36);
            this.Logout.Text = "Logout";
            this.Logout.ToolTipText = "Efetuar logout do servidor";
            this.Logout.Click += new System.EventHandler(this.Logout_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Padding = new System.Windows.Forms.Padding(4);
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 36);
            // 
            // BlackboardCommit
            // 
            this.BlackboardCommit.AutoToolTip = false;
            this.BlackboardCommit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BlackboardCommit.Image = global::WindowsClient.Properties.Resources.toolbar_salvar;
            this.BlackboardCommit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BlackboardCommit.Margin = new System.Windows.Forms.Padding(0);
            this.BlackboardCommit.Name = "BlackboardCommit";
            this.BlackboardCommit.Padding = new System.Windows.Forms.Padding(4);
            this.BlackboardCommit.Size = new System.Drawing.Size(36, 36);
            this.BlackboardCommit.Text = "Gravar...";
            this.BlackboardCommit.ToolTipText = "Gravar configurações no servidor";
            this.BlackboardCommit.Click += new System.EventHandler(this.BlackboardCommit_Click);
            // 
            // BlackboardExport
            // 
            this.BlackboardExport.AutoToolTip = false;
            this.BlackboardExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BlackboardExport.Image = global::WindowsClient.Properties.Resources.toolbar_exportar;
            this.BlackboardExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BlackboardExport.Margin = new System.Windows.Forms.Padding(0);
            this.BlackboardExport.Name = "BlackboardExport";
            this.BlackboardExport.Padding = new System.Windows.Forms.Padding(4);
            this.BlackboardExport.Size = new System.Drawing.Size(36, 36);
            this.BlackboardExport.Text = "Exportar...";
            this.BlackboardExport.ToolTipText = "Exportar configurações do servidor para um arquivo";
            this.BlackboardExport.Click += new System.EventHandler(this.BlackboardExport_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 36);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Padding = new System.Windows.Forms.Padding(4);
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 36);
            // 
            // InsertModulesBeforeThisItem
            // 
            this.InsertModulesBeforeThisItem.Name = "InsertModulesBeforeThisItem";
            this.InsertModulesBeforeThisItem.Padding = new System.Windows.Forms.Padding(4);
            this.InsertModulesBeforeThisItem.Size = new System.Drawing.Size(6, 36);
            // 
            // SearchLabel
            // 
            this.SearchLabel.Margin = new System.Windows.Forms.Padding(0);
            this.SearchLabel.Name = "SearchLabel";
            this.SearchLabel.Padding = new System.Windows.Forms.Padding(4);
            this.SearchLabel.Size = new System.Drawing.Size(43, 36);
            this.SearchLabel.Text = "Busca";
            // 
            // Search
            // 
            this.Search.AutoSize = false;
            this.Search.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Search.Margin = new System.Windows.Forms.Padding(0);
            this.Search.Name = "Search";
            this.Search.Padding = new System.Windows.Forms.Padding(4);
            this.Search.Size = new System.Drawing.Size(150, 21);
            this.Search.SelectedIndexChanged += new System.EventHandler(this.Search_SelectedIndexChanged);
            this.Search.TextUpdate += new System.EventHandler(this.Search_TextUpdate);
            this.Search.Leave += new System.EventHandler(this.Search_Leave);
            // 
            // ClearSearch
            // 
            this.ClearSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ClearSearch.Image = global::WindowsClient.Properties.Resources.filtro;
            this.ClearSearch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ClearSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ClearSearch.Margin = new System.Windows.Forms.Padding(0);
            this.ClearSearch.Name = "ClearSearch";
            this.ClearSearch.Padding = new System.Windows.Forms.Padding(4);
            this.ClearSearch.Size = new System.Drawing.Size(28, 36);
            this.ClearSearch.Text = "Limpar Pesquisa";
            this.ClearSearch.Click += new System.EventHandler(this.ClearSearch_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Padding = new System.Windows.Forms.Padding(4);
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 36);
            // 
            // Exit
            // 
            this.Exit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Exit.Image = global::WindowsClient.Properties.Resources.toolbar_sair;
            this.Exit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Exit.Margin = new System.Windows.Forms.Padding(0);
            this.Exit.Name = "Exit";
            this.Exit.Padding = new System.Windows.Forms.Padding(4);
            this.Exit.Size = new System.Drawing.Size(36, 36);
            this.Exit.Text = "Sair";
            this.Exit.Click += new System.EventHandler(this.Exit_Click);
            // 
            // tmrDispatchFilterChange
            // 
            this.tmrDispatchFilterChange.Interval = 200;
            this.tmrDispatchFilterChange.Tick += new System.EventHandler(this.tmrDispatchFilterChange_Tick);
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(952, 666);
            this.Controls.Add(this.ToolBar);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.MenuBar);
            this.Controls.Add(this.Sidebar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "MainWindow";
            this.Text = "Norlalor";
            this.Load += new System.EventHandler(this.MainWindow_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MainWindow_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MainWindow_KeyUp);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindow_FormClosing);
            this.Controls.SetChildIndex(this.Views, 0);
            this.Controls.SetChildIndex(this.Sidebar, 0);
            this.Controls.SetChildIndex(this.MenuBar, 0);
            this.Controls.SetChildIndex(this.StatusBar, 0);
            this.Controls.SetChildIndex(this.ToolBar, 0);
            this.StatusBar.ResumeLayout(false);
            this.StatusBar.PerformLayout();
            this.MenuBar.ResumeLayout(false);
            this.MenuBar.PerformLayout();
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.ToolBarContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

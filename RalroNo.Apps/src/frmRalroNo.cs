/*
 * Declares the main window's controls, menus, command bars and shared state, imports the three
 * shell32 calls that let a window accept files dropped from the shell, and disposes the form. The
 * form implements IMessageFilter, so it can inspect window messages before they are dispatched;
 * WM_DROPFILES is the message a window receives only after DragAcceptFiles has registered it.
 * DragQueryFile and DragFinish are then used against the handle that message carries. On disposal,
 * drop registration is withdrawn while the window handle still exists, then the component
 * container is released, and base disposal runs last.
 */
using System;

namespace RalroNo.Apps
{
    public partial class frmRalroNo : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
    {
        /// <summary>
        /// Win32 posts this to a window registered through DragAcceptFiles when files are dropped
        /// on it; its wParam is an HDROP handle that is read with DragQueryFile and must be
        /// released with DragFinish.
        /// </summary>
        const int WM_DROPFILES = 0x0233; //from WinUser.h

        private DraleRen.Forms.ReBar reBar;
        /// <summary>
        /// The classic MainMenu/MenuItem model is used here, so each separator is its own MenuItem
        /// field alongside the real commands.
        /// </summary>
        private System.Windows.Forms.MainMenu mnuBar;
        private System.Windows.Forms.MenuItem mnuFile;
        private System.Windows.Forms.MenuItem mnuFileExit;
        private System.Windows.Forms.StatusBar statusBar;
        private DraleRen.Forms.SideBar.SideBar sideBar;
        private System.Windows.Forms.StatusBarPanel sbpBasicStatus;
        private System.Windows.Forms.StatusBarPanel sbpStatus;
        private System.Windows.Forms.StatusBarPanel sbpTrash;
        private System.Windows.Forms.StatusBarPanel sbpClip;
        private System.Windows.Forms.StatusBarPanel sbpProgress;
        private DraleRen.Forms.SimpleProgressBar spbMain;
        private DraleRen.Forms.CollapsibleSplitter csplSidebar;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.MenuItem mnuHelpResources;
        private System.Windows.Forms.TreeView treeFileGroups;
        private System.Windows.Forms.ImageList imgSmall;
        private System.Windows.Forms.MenuItem mnuHelp;
        private System.Windows.Forms.MenuItem mnuEdit;
        private System.Windows.Forms.MenuItem mnuTools;
        private System.Windows.Forms.MenuItem mnuPlugins;
        private System.Windows.Forms.MenuItem mnuScripting;
        private System.Windows.Forms.MenuItem mnuScriptingManager;
        private System.Windows.Forms.MenuItem mnuScriptingCreateNew;
        private System.Windows.Forms.MenuItem mnuScriptingCreateNewCSharp;
        private System.Windows.Forms.MenuItem mnuScriptingCreateNewVBasic;
        private System.Windows.Forms.MenuItem mnuPluginsManager;
        private System.Windows.Forms.MenuItem mnuToolsMerge;
        private System.Windows.Forms.MenuItem mnuToolsConverter;
        private System.Windows.Forms.MenuItem mnuToolsIDGen;
        private System.Windows.Forms.MenuItem mnuToolsPropMgr;
        private System.Windows.Forms.MenuItem mnuToolsFileTypeMgr;
        private System.Windows.Forms.MenuItem mnuToolsPropClip;
        private System.Windows.Forms.MenuItem mnuToolsObjClip;
        private System.Windows.Forms.MenuItem mnuEditCopy;
        private System.Windows.Forms.MenuItem mnuEditCut;
        private System.Windows.Forms.MenuItem mnuEditPaste;
        private System.Windows.Forms.MenuItem mnuEditSep1;
        private System.Windows.Forms.MenuItem mnuEditSelectAll;
        private System.Windows.Forms.MenuItem menuItem16;
        private System.Windows.Forms.MenuItem mnuScriptingSep1;
        private System.Windows.Forms.MenuItem mnuScriptingSep2;
        private System.Windows.Forms.MenuItem mnuPluginsSep1;
        private System.Windows.Forms.MenuItem mnuToolsSep1;
        private System.Windows.Forms.MenuItem mnuToolsSep2;
        private System.Windows.Forms.MenuItem mnuToolsSep3;
        private System.Windows.Forms.MenuItem mnuFileSep4;
        private System.Windows.Forms.MenuItem mnuFileOpen;
        private System.Windows.Forms.MenuItem mnuFileSave;
        private System.Windows.Forms.MenuItem mnuFileSep1;
        private System.Windows.Forms.MenuItem mnuFileImport;
        private System.Windows.Forms.MenuItem mnuFileExport;
        private System.Windows.Forms.MenuItem mnuFileSep2;
        private System.Windows.Forms.MenuItem mnuFileOpenDBPF;
        private System.Windows.Forms.MenuItem mnuFileOpenNamespace;
        private System.Windows.Forms.MenuItem mnuFileOpenSep1;
        private System.Windows.Forms.MenuItem mnuFileOpenFile;
        private System.Windows.Forms.MenuItem mnuFileSaveDBPF;
        private System.Windows.Forms.MenuItem mnuFileSaveDBPFAs;
        private System.Windows.Forms.MenuItem mnuFileSaveSep1;
        private System.Windows.Forms.MenuItem mnuFileSaveFile;
        private System.Windows.Forms.MenuItem mnuFileSaveFileAs;
        private System.Windows.Forms.MenuItem mnuFileImportCfg;
        private System.Windows.Forms.MenuItem mnuFileImportSep1;
        private System.Windows.Forms.MenuItem mnuFileExportCfg;
        private System.Windows.Forms.MenuItem mnuFileExportSep1;
        private System.Windows.Forms.MenuItem mnuFileMarked;
        private System.Windows.Forms.MenuItem mnuFileSep3;
        private System.Windows.Forms.MenuItem mnuFileMarkedSaveAs;
        private System.Windows.Forms.MenuItem mnuFileMarkedExport;
        private System.Windows.Forms.MenuItem mnuFileMarkedAppend;
        private System.Windows.Forms.MenuItem mnuFileMarkedSep1;
        private System.Windows.Forms.MenuItem mnuHelpAbout;
        private System.Windows.Forms.MenuItem mnuHelpSep1;
        private System.Windows.Forms.MenuItem mnuHelpMemory;
        private System.Windows.Forms.MenuItem mnuFileSaveNamespace;
        private System.Windows.Forms.MenuItem mnuFileSaveSep2;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem mnuToolsLayout;
        private System.Windows.Forms.MenuItem mnuToolsLayoutVertical;
        private System.Windows.Forms.MenuItem mnuToolsLayoutHorizontal;
        private System.Windows.Forms.MenuItem mnuToolsLayoutHorizontalBottom;
        private System.Windows.Forms.MenuItem mnuToolsLayoutHorizontalTop;
        private System.Windows.Forms.MenuItem mnuToolsLayoutVerticalLeft;
        private System.Windows.Forms.MenuItem mnuToolsLayoutVerticalRight;
        private System.Windows.Forms.MenuItem mnuFileDisconnect;
        private System.Windows.Forms.MenuItem mnuFileDisconnectAll;
        private System.Windows.Forms.MenuItem mnuFileSep5;
        private System.Windows.Forms.MenuItem mnuFileRecent;
        private FileBrowser usrBrowserFile;
        private DirectoryEditor usrEditorDirectory;
        private IndexEditor usrEditorIndex;
        private System.Windows.Forms.ContextMenu mnuProgress;
        private System.Windows.Forms.MenuItem mnuProgressDetail;
        private System.Windows.Forms.MenuItem mnuProgressOptions;
        private System.Windows.Forms.ContextMenu mnuTrash;
        private System.Windows.Forms.MenuItem mnuTrashView;
        private System.Windows.Forms.MenuItem mnuTrashEmpty;
        private System.Windows.Forms.MenuItem mnuTrashOptions;
        private System.Windows.Forms.ContextMenu mnuClip;
        private System.Windows.Forms.MenuItem mnuClipView;
        private System.Windows.Forms.MenuItem mnuClipOptions;
        private System.Windows.Forms.MenuItem mnuHelpMemoryCleanup;
        private System.Windows.Forms.MenuItem mnuHelpMemoryView;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem mnuFileCloseCurrent;
        private System.Windows.Forms.MenuItem mnuFileCloseAll;
        private System.Windows.Forms.ContextMenu mnuFileGroups;
        private System.Windows.Forms.MenuItem mnuFileGroupConfig;
        private System.Windows.Forms.MenuItem mnuFileGroupLoadGroup;
        private System.Windows.Forms.MenuItem mnuFileGroupLoad;
        private System.Windows.Forms.MenuItem mnuFileGroupLoadNSpace;
        private System.Windows.Forms.MenuItem mnuFileGroupRefresh;
        private System.Windows.Forms.MenuItem mnuFileGroupSep1;
        private System.Windows.Forms.MenuItem mnuFileGroupSep2;
        private System.Windows.Forms.MenuItem mnuFileGroupSep3;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem mnuToolsOptions;
        private System.Windows.Forms.MenuItem mnuPluginTools;
        private System.Windows.Forms.MenuItem mnuPluginStandAlone;
        private System.Windows.Forms.MenuItem mnuScriptingAPI;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem mnuHelpContents;
        private System.Windows.Forms.MenuItem mnuHelpIndex;
        private System.Windows.Forms.MenuItem mnuToolsHasher;
        private System.Windows.Forms.MenuItem mnuFileGroupAdd;
        private System.Windows.Forms.MenuItem mnuFileGroupRemove;
        private RalroNo.Apps.Screens.TaskPanel taskPanel;
        private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider;
        private System.Windows.Forms.MenuItem mnuScriptingIDE;
        /// <summary>
        /// Container that designer-created components such as the tooltip and image list are added
        /// to; Dispose releases everything in it in one call, and the null check there covers the
        /// case where nothing was ever added.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DraleRen.Forms.CommandBar cmdBarToolbar;
        private DraleRen.Forms.CommandBar cmdBarEditorIndex;
        private DraleRen.Forms.CommandBar cmdBarEditorDirectory;
        private DraleRen.Forms.CommandBarItem cbOpen;
        private DraleRen.Forms.CommandBarItem cbSave;
        private DraleRen.Forms.CommandBarItem cbNew;
        private DraleRen.Forms.CommandBarItem cbExit;
        private DraleRen.Forms.CommandBarItem cbOptions;
        private DraleRen.Forms.CommandBarItem cbLayout;
        private DraleRen.Forms.CommandBarItem cbFilter;
        private DraleRen.Forms.CommandBarItem cbSearch;
        private DraleRen.Forms.CommandBarItem cbEI_Reindex;
        private DraleRen.Forms.CommandBarItem cbEI_IndexUp;
        private DraleRen.Forms.CommandBarItem cbEI_IndexDown;
        private DraleRen.Forms.CommandBarItem cbEI_Refresh;
        private DraleRen.Forms.CommandBarItem cbED_Rebuild;
        private DraleRen.Forms.CommandBarItem cbED_Refresh;
        private NonModalWindowManager winMgr;
        private TaskProgress taskProgress;
        private RalroNo.DBPF.IO.DatNamespaceCollection datNamespaces;
        /// <summary>
        /// FileSystemWatcher raises events on its own thread pool threads, so any handler that
        /// touches controls must marshal back to the UI thread.
        /// </summary>
        private System.IO.FileSystemWatcher configWatcher;

        /// <summary>
        /// Static, so one resource manager is shared by every instance of the form instead of being
        /// created per window.
        /// </summary>
        static private System.Resources.ResourceManager m_localRM;
        /// <summary>
        /// Static, so the collection can be filled before any form instance is constructed and read
        /// later by whichever instance exists.
        /// </summary>
        static private System.Collections.Specialized.StringCollection m_cmdLoadFiles;

        #region DragAcceptFiles API Imports
        /// <summary>
        /// Passing true registers the window to receive WM_DROPFILES; passing false withdraws that,
        /// and the registration is tied to the window handle, so it has to be redone if the handle
        /// is recreated.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("shell32.dll")]
        static extern void DragAcceptFiles(IntPtr hwnd, bool accept);
        /// <summary>
        /// With ifile set to -1 (0xFFFFFFFF) this returns the number of dropped files, e.g. 3,
        /// after which indices 0 to 2 are valid; for a real index it copies that path into fname,
        /// up to fnsize characters, and returns its length, or with a null buffer returns the
        /// length needed, excluding the terminator.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("shell32.dll")]
        static extern int DragQueryFile(IntPtr hdrop, int ifile, System.Text.StringBuilder fname, int fnsize);
        /// <summary>
        /// Frees the memory the system allocated for the HDROP; it must be called once after the
        /// file names have been read, and the handle is invalid afterwards.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("shell32.dll")]
        static extern void DragFinish(IntPtr hdrop);
        #endregion

        #region Dispose

        /// <summary>
        /// Standard disposal pattern: disposing is true when Dispose is called explicitly and false
        /// from the finalizer, in which case only base disposal runs because other managed objects
        /// may already have been finalized.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Unregistering drops and disposing components only happen on an explicit dispose,
            // because both touch other managed objects.
            if ( disposing )
            {
                //clean up drag/drop api (Mono's Application.Exit disposes the closed form a second
                // time, when its window is gone: Handle would throw then)
                if (IsHandleCreated)
                    DragAcceptFiles(this.Handle, false);
                // Disposing the container disposes each component registered with it, so those
                // components need no separate cleanup here.
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            // Runs in both cases and comes last: the form's own disposal destroys the window
            // handle and its child controls, so DragAcceptFiles must be called before this point
            // while the handle is still valid.
            base.Dispose( disposing );
        }
        #endregion
    }
}

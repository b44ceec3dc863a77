/*
 * Main window that allows start-up only after a local license check, loads plugins, and wires the
 * 3D view and block tree to a MainWindowViewModel. Only plugins with one of two fixed keys are
 * kept. The Update2021 plugin shows the toolbar and the rotate-reset item and is passed to the
 * view model as a flag. The linkage plugin turns on a .NET Remoting IPC link with a peer process:
 * member names that arrive are selected on the UI thread, and each tree selection change sends the
 * selected name back. Most menu handlers simply delegate to the view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MeshMapTool.viewmodel;
using Plugin;
using System.Collections.Generic;

namespace MeshMapTool.view {
  /// <summary>
  /// MainWindow.xaml の相互作用ロジック
  /// </summary>
  public partial class MainWindow : Window {

    private MainWindowViewModel viewModel;
    List<IPlugin> plugins;
    /// <summary>
    /// These keys are compared against IPlugin.PluginKey both when filtering the loaded plugins and
    /// in findPlugin.
    /// </summary>
    private String LinkagePluginKey = "B615E842-6D20-49EA-B3C6-12478C1E93AE";
    private String Update2021PluginKey = "3A7A7298-DBFC-4479-BDA0-90164103BFD5";

    /// <summary>
    /// The server object receives calls from other processes and the client proxy pushes selections
    /// out; both stay null unless the linkage plugin is present.
    /// </summary>
    private RemoteTranceObject.IpcObject ipcObjectForServer;
    private RemoteTranceObject.IpcObject ipcObjectForClient;
    /// <summary>
    /// Bit flags; CheckLocalAuth tests the value 2, which equals OP2_3次元モデル展開.
    /// </summary>
    private enum OptionFlg {
      OP1_部材情報生成 = 1,
      OP2_3次元モデル展開 = 2,
      OP4_劣化度判定帳票 = 4,
      OP8_集計機能 = 8,
    };

    public MainWindow() {
      InitializeComponent();

      // An empty string means the license check passed; any other text is the reason shown before
      // the window closes.
      String errorMessage = this.CheckLocalAuth();
      if(errorMessage != string.Empty) {
        MessageBox.Show(errorMessage);
        this.Close();
        // Returning here leaves viewModel and plugins unset, so none of the setup below runs.
        return;
      }

      PluginInfo[] plugin_infos = PluginInfo.FindPlugins();
      this.plugins = new List<IPlugin>();
      for (var i = 0; i < plugin_infos.Length; i++) {
        IPlugin plugin = plugin_infos[i].CreateInstance();
        // Plugins with any other key are instantiated but discarded.
        if (plugin.PluginKey == this.LinkagePluginKey || plugin.PluginKey == this.Update2021PluginKey) {
          this.plugins.Add(plugin);
        }
      }

      // Only whether the Update2021 plugin is present is passed to the view model.
      this.viewModel = new MainWindowViewModel(this, this.meshmapGlControl.GLControl, this.getUpdate2021Plugin() != null);
      this.DataContext = this.viewModel;
      // The tree binds to the child collection of BlockTreeSource rather than to the window's
      // DataContext.
      this.buzaiTreeview.DataContext = this.viewModel.BlockTreeSource.Child;
      this.Loaded += this.viewModel.Loaded;

      this.Closing += this.viewModel.Window_Closing;
      this.Closed += (s, e) => {
        this.WindowClose();
      };

      if (this.getLinkagePlugin() != null) {
        this.createIPCChannel();
      }
      if (this.getUpdate2021Plugin() == null) {
        this.app_toolbar.Visibility = Visibility.Collapsed;
        this.view_rotate_reset.Visibility = Visibility.Collapsed;
      }
    }

    private void createIPCChannel() {
      // Registers the server channel under a fixed name and publishes ipcObjectForServer as
      // "BuzaiSend", so peers reach it by that channel name plus that object URI.
      System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(
        new System.Runtime.Remoting.Channels.Ipc.IpcServerChannel("jp.go.lorrivel.MeshMapToolChannel"), false);
      this.ipcObjectForServer = new RemoteTranceObject.IpcObject();
      this.ipcObjectForServer.OnTrance += new RemoteTranceObject.IpcObject.CallEventHandler(this.ipcObject_OnTrance);
      System.Runtime.Remoting.RemotingServices.Marshal(this.ipcObjectForServer, "BuzaiSend", typeof(RemoteTranceObject.IpcObject));

      // A client channel is registered separately; GetObject only builds a proxy, so the peer is
      // first contacted by the DataTrance call in IPCDataTrance.
      System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(
        new System.Runtime.Remoting.Channels.Ipc.IpcClientChannel(), false);
      this.ipcObjectForClient = (RemoteTranceObject.IpcObject)Activator.GetObject(typeof(RemoteTranceObject.IpcObject), "ipc://jp.go.lorrivel.FacilityInspectionChannel/BuzaiSend");
    }

    private void ipcObject_OnTrance(RemoteTranceObject.IpcObject.IpcObjectEventArg e)
    {
      // Remoting raises OnTrance on a non-UI thread, so the selection is marshalled to the
      // dispatcher, and Invoke blocks the caller until SelectBuzai finishes.
      this.Dispatcher.Invoke(new Action(() => { viewModel.SelectBuzai(e.Field); }));
    }

    private void plugin_item_Click(object sender, RoutedEventArgs e) {
      MessageBox.Show(((MenuItem)e.Source).ToolTip.ToString());
    }

    /// <summary>
    /// Runs on a Task started by the tree selection handler but moves straight back to the UI
    /// thread, where the view model is read. It sends nothing when the proxy or view model is
    /// missing or no member is selected. Any exception from the remote call, such as an unreachable
    /// peer, is caught and dropped.
    /// </summary>
    private void IPCDataTrance() {

      this.Dispatcher.Invoke(new Action( () => {
        try { 

          if(this.ipcObjectForClient == null) {
            return;
          }

          if (this.viewModel == null || this.viewModel.GetSelectedBuzaiName() == "") {
            return;
          }

          string field = this.viewModel.GetSelectedBuzaiName();
          this.ipcObjectForClient.DataTrance(field);

        }
        catch (Exception ex) {}
      }));
    }

    public IPlugin getLinkagePlugin(){
      return this.findPlugin(this.LinkagePluginKey);
    }

    public IPlugin getUpdate2021Plugin(){
      return this.findPlugin(this.Update2021PluginKey);
    }

    /// <summary>
    /// Linear scan that returns the first plugin whose key matches, or null when none does;
    /// getLinkagePlugin and getUpdate2021Plugin both rely on it.
    /// </summary>
    private IPlugin findPlugin(string guid) {
      IPlugin retp = null;
      foreach (IPlugin plugin in this.plugins) {
        if (plugin.PluginKey == guid) {
          retp = plugin;
          break;
        }
      }
      return retp;
    }

    public void WindowClose() {
      this.viewModel.Dispose();
      this.Close();
    }

    private void Treeview_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
      this.viewModel.UpdateSelectModel("");

      if(this.getLinkagePlugin() != null) { 
        // Started as a Task so the selection handler returns before the remote call is attempted.
        System.Threading.Tasks.Task task = new System.Threading.Tasks.Task(this.IPCDataTrance);
        task.Start();
      }
    }

    private void TreeViewItem_MouseRightButtonDown(object sender, MouseButtonEventArgs e) {
      this.viewModel.MouseRightButtonDown(sender, e);
    }

    private void TreeView_OpenCaptureWindow(object sender, RoutedEventArgs e) {
      this.viewModel.OpenCaptureWindow(sender, e);
    }

    private void mnuViewInitmodel_Click(object sender, RoutedEventArgs e) {
      this.viewModel.InitViewforModel();
    }

    private void mnuViewInitblock_Click(object sender, RoutedEventArgs e) {
      this.viewModel.InitViewforBlock();
    }

    private void mnuViewInitRotate_Click(object sender, RoutedEventArgs e) {
      this.viewModel.InitViewforRotate();
    }

    private void mnuViewVisibleModelGrid_Checked(object sender, RoutedEventArgs e) {
      this.viewModel?.ChangeVisibleModelGrid(true);
    }
    private void mnuViewVisibleModelGrid_Unchecked(object sender, RoutedEventArgs e) {
      this.viewModel?.ChangeVisibleModelGrid(false);
    }
    private void mnuViewVisibleSelectedGrid_Checked(object sender, RoutedEventArgs e) {
      this.viewModel?.ChangeVisibleSelectedGrid(true);
    }
    private void mnuViewVisibleSelectedGrid_Unchecked(object sender, RoutedEventArgs e) {
      this.viewModel?.ChangeVisibleSelectedGrid(false);
    }
    private void mnuViewVisibleBlockInfo_Checked(object sender, RoutedEventArgs e) {
      this.viewModel?.ChangeVisibleBlockInfo(true);
    }
    private void mnuViewVisibleBlockInfo_Unchecked(object sender, RoutedEventArgs e) {
      this.viewModel?.ChangeVisibleBlockInfo(false);
    }
    private void mnuViewVisibleAxis_Checked(object sender, RoutedEventArgs e) {
      this.viewModel?.ChangeVisibleAxis(true);
    }
    private void mnuViewVisibleAxis_Unchecked(object sender, RoutedEventArgs e) {
      this.viewModel?.ChangeVisibleAxis(false);
    }

    private void Button_Click_Statushalt(object sender, System.Windows.RoutedEventArgs e) {
      this.viewModel.Statushalt(sender, e);
    }

    private void mnuSetting_Click(object sender, RoutedEventArgs e) {
      this.viewModel.mnuSetting(sender, e);
    }

    private void mnuOpen_Click(object sender, RoutedEventArgs e) {
      this.viewModel.mnuOpen(sender, e);
    }
    private void mnuImport_Click(object sender, RoutedEventArgs e) {
      this.viewModel.mnuImport(sender, e);
    }

    public void mnuAdjust_BlockCoord_Click(object sender, RoutedEventArgs e) {
      this.viewModel.OpenAdjustBlockWindow();
    }

    private void mnuExport_Click(object sender, RoutedEventArgs e) {
      this.viewModel.mnuExport(sender, e);
    }

    private void mnuExit_Click(object sender, RoutedEventArgs e) {
      this.WindowClose();
    }
    // モデル情報
    private void mnuView_ModelInfo_Click(object sender, RoutedEventArgs e) {

      ModelInfoWindow childWindow = new ModelInfoWindow(this, this.viewModel.ModelMeshCount, this.viewModel.ModelTriangleCount, this.viewModel.ModelVertexCount);
      childWindow.ShowDialog();
    }

    // ヘルプ
    public void mnuHelp_License_Click(object sender, RoutedEventArgs e) {
      HelpLicenseWindow childWindow = new HelpLicenseWindow(this);
      childWindow.ShowDialog();
    }

    // バージョン情報
    public void mnuHelp_Version_Click(object sender, RoutedEventArgs e) {

      List<String> pluginNames = new List<String>();
      // Names are collected in the order the plugins were kept at start-up.
      for (int i = 0; i < plugins.Count; i++) {
        pluginNames.Add(plugins[i].Name);
      }

      HelpVersionWindow childWindow = new HelpVersionWindow(this, pluginNames);
      childWindow.ShowDialog();
    }

    /// <summary>
    /// Reads license record 10 through LocalAuth.ReadOT, which fills an option bitmask and two
    /// integers; db_sd is compared as a yyyymmdd value.
    /// </summary>
    private String CheckLocalAuth() {
      LocalAuth.LocalAuth localAuth = new LocalAuth.LocalAuth();

      int otNo = 10;
      uint option = 0;
      int db_sd = 0;
      int db_ed = 0;
      int localAuthret = localAuth.ReadOT(otNo, out option, out db_sd, out db_ed);

      // Passes only when ReadOT returns 0 and bit value 2 of option is set; a 0 result without
      // that bit falls through to the not-permitted message.
      if(localAuthret == 0 && (option & 2) > 0) {
        return "";
      }

      if(localAuthret == -500) {
        DateTime today = DateTime.Now;
        // Packs today as yyyymmdd so that integer order matches calendar order; month 3, day 7
        // adds 307 to year×10000.
        int todayVal = today.Year * 10000 + today.Month * 100 + today.Day;
        // Code -500 is treated as a period problem: a start value later than today reports being
        // outside the period, and any other value reports that the period has passed.
        if(db_sd > todayVal) {
          return "プログラムの利用許可期間外です。";
        }
        return "プログラムの利用許可期間を過ぎています。";
      }
      // Any other return code refuses start-up.
      return "システム提供者により、本プログラムの起動が許可されていません。";
    }
  }
}

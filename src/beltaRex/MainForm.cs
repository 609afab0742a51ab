/*
 * Shows which screens serve as the back and front panels, lists the display adapters with their
 * monitors, and edits the desktop wallpaper, style, pattern and desktop-item options. One
 * ActiveDesktop object lives as long as the form. The Load handler fills every control from it and
 * from MonitorApi, and the list box reads items back from it by index. Apply writes each edited
 * field into it and then commits them all with one ApplyChanges call.
 */
using System;
using System.Windows.Forms;
using drataVex;

namespace beltaRex
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Read by the Load and selection handlers and written by the Apply handler, so all of them
        /// act on the same desktop state.
        /// </summary>
        private ActiveDesktop activeDesktop;

        public MainForm()
        {
            InitializeComponent();

            // Made here, on the STA UI thread that Program.Main runs.
            activeDesktop = new ActiveDesktop();
        }

        private void MainForm_Load( object sender, EventArgs e )
        {
            Screen back, front;
            // Either panel may come back null; DescribePanel turns that into "not found" rather
            // than failing.
            MonitorApi.GetiZ3DPanels( out back, out front );
            backPanelLabel.Text = "Back panel: " + DescribePanel( back );
            frontPanelLabel.Text = "Front panel: " + DescribePanel( front );

            // A null name lists the adapters, and an adapter's name lists its monitors, which
            // gives the tree its two levels.
            foreach (DISPLAY_DEVICE adapter in MonitorApi.DisplayDevices( null ))
            {
                TreeNode node = devicesTreeView.Nodes.Add( adapter.DeviceName + " - " + adapter.DeviceString );

                foreach (DISPLAY_DEVICE monitor in MonitorApi.DisplayDevices( adapter.DeviceName ))
                    node.Nodes.Add( monitor.DeviceString + " - " + monitor.DeviceID );
            }
            devicesTreeView.ExpandAll();

            wallpaperTextBox.Text = activeDesktop.Wallpaper;
            // Only these three styles are offered; if WpStyle returns something else, the next
            // line selects nothing and the combo stays empty, which is why Apply checks for a null
            // selection.
            styleComboBox.Items.AddRange( new object[] { WPStyle.Center, WPStyle.Tile, WPStyle.Stretch } );
            styleComboBox.SelectedItem = activeDesktop.WpStyle;
            patternTextBox.Text = activeDesktop.Pattern;

            // Items are added in enumeration order, so a list index matches the indexer position
            // used by the selection handler.
            foreach (COMPONENT comp in activeDesktop)
                itemsListBox.Items.Add( comp.wszFriendlyName );

            COMPONENTSOPT options = activeDesktop.DesktopItemOptions;
            activeDesktopCheckBox.Checked = options.fActiveDesktop;
            enableComponentsCheckBox.Checked = options.fEnableComponents;
        }

        private static string DescribePanel( Screen screen )
        {
            if (screen == null)
                return "not found";

            DISPLAY_DEVICE adapter = new DISPLAY_DEVICE();
            // If the lookup fails, the adapter description is left off and only the name and
            // bounds are shown.
            bool found = MonitorApi.GetAdapterData( screen.DeviceName, ref adapter );

            return screen.DeviceName + " " + screen.Bounds + (found ? " " + adapter.DeviceString : "");
        }

        private void browseButton_Click( object sender, EventArgs e )
        {
            if (openFileDialog.ShowDialog( this ) == DialogResult.OK)
                wallpaperTextBox.Text = openFileDialog.FileName;
        }

        private void itemsListBox_SelectedIndexChanged( object sender, EventArgs e )
        {
            // SelectedIndex is -1 when nothing is selected, and indexing with it would fail.
            if (itemsListBox.SelectedIndex >= 0)
                sourceTextBox.Text = activeDesktop[ itemsListBox.SelectedIndex ].wszSource;
        }

        private void applyButton_Click( object sender, EventArgs e )
        {
            activeDesktop.Wallpaper = wallpaperTextBox.Text;

            if (styleComboBox.SelectedItem != null)
                activeDesktop.WpStyle = (WPStyle)styleComboBox.SelectedItem;

            activeDesktop.Pattern = patternTextBox.Text;

            // A new struct is built rather than reusing the loaded one, so dwSize has to be filled
            // in here.
            COMPONENTSOPT options = new COMPONENTSOPT();
            options.dwSize = COMPONENTSOPT.SizeOf;
            options.fActiveDesktop = activeDesktopCheckBox.Checked;
            options.fEnableComponents = enableComponentsCheckBox.Checked;
            activeDesktop.DesktopItemOptions = options;

            // Runs after every setter above, so all edited fields are committed together.
            activeDesktop.ApplyChanges( ADFlags.All );
        }
    }
}

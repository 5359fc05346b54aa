/*
 * Enables the scanner when the form is built and handles each barcode in btScanLib_OnScan. A
 * barcode must split into exactly six '|' fields. The part (field 3) and serial (field 5) go to
 * CheckStockScan, which returns a code and the first matching stock row. A new part/serial pair
 * adds a row to lstTable, the total label is recomputed, and the grid is rebound and restyled with
 * the newest row selected. Back or F1 unhooks and disables the scanner before showing the stock
 * menu instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Data;

namespace LanveLin
{
    /// <summary>
    /// Read-only stock look-up: each scanned kanban label lists its stock row (location and qty).
    /// </summary>
    public partial class FrmStockCheck : Form
    {
        /// <summary>
        /// Scanning is enabled here, in the constructor, and not in Load.
        /// </summary>
        public FrmStockCheck()
        {
            InitializeComponent();
            // Bound empty from the start, with no row to edit, so the grid may lose the
            // focus before a scan.
            dataGrid1.DataSource = new BindingList<DisplayTable>(lstTable) { AllowNew = false };
            InitialDataGrid();
            btScanLib = BtScanLib.getInstance();//scanner lib
            btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);//event for read barcode
            btScanLib.Debug = false;//set alert message
            btScanLib.Enable();
            // The form's own KeyDown is hooked by the designer. The button and the grid are hooked
            // here because the key goes to the control that has focus.
            this.btnBack.KeyDown += new KeyEventHandler(FrmStockCheck_KeyDown);
            this.dataGrid1.KeyDown += new KeyEventHandler(FrmStockCheck_KeyDown);
        }
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Rows are kept in scan order and are only ever appended, so DRow numbering runs 1..n.
        /// </summary>
        private List<DisplayTable> lstTable = new List<DisplayTable>();
        private BtScanLib btScanLib;//scanner

        private void FrmStockCheck_Load(object sender, EventArgs e)
        {
            if (Screen.PrimaryScreen.Bounds.Width == 240)
            {
                resolution.ScreenSize.VGAtoQVGA(this);
            }
            MaximizeBox = !MaximizeBox;
            MinimizeBox = !MinimizeBox;
            lblUser.Text = "User : " + FrmLogin._Form_LoginInstance.userName;
        }

        private void InitialDataGrid()
        {
            dataGrid1.ColumnHeadersVisible = true;
            dataGrid1.RowHeadersVisible = false;
            DataGridTableStyle ts1 = new DataGridTableStyle();
            // For a generic type, GetType().Name is "BindingList`1". It must equal the bound
            // list's type name, or the grid ignores this style.
            ts1.MappingName = new BindingList<DisplayTable>().GetType().Name;
            DataGridTextBoxColumn TextCol0 = new DataGridTextBoxColumn();
            TextCol0.Width = 25;
            // Each MappingName must match a DisplayTable member name. The widths 25+120+90+110+60
            // = 405 fit inside the 451-wide grid.
            TextCol0.MappingName = "DRow";
            TextCol0.HeaderText = "#";
            ts1.GridColumnStyles.Add(TextCol0);
            DataGridTextBoxColumn TextCol1 = new DataGridTextBoxColumn();
            TextCol1.Width = 120;
            TextCol1.MappingName = "Partno";
            TextCol1.HeaderText = "Part no";
            ts1.GridColumnStyles.Add(TextCol1);
            DataGridTextBoxColumn TextCol2 = new DataGridTextBoxColumn();
            TextCol2.Width = 90;
            TextCol2.MappingName = "serialNo";
            TextCol2.HeaderText = "Serial";
            ts1.GridColumnStyles.Add(TextCol2);
            DataGridTextBoxColumn TextCol3 = new DataGridTextBoxColumn();
            TextCol3.Width = 110;
            TextCol3.MappingName = "locationId";
            TextCol3.HeaderText = "Location";
            ts1.GridColumnStyles.Add(TextCol3);
            DataGridTextBoxColumn TextCol4 = new DataGridTextBoxColumn();
            TextCol4.Width = 60;
            TextCol4.MappingName = "qtySerial";
            TextCol4.HeaderText = "Qty";
            ts1.GridColumnStyles.Add(TextCol4);
            // This runs after every scan, so the styles are cleared first to keep only one.
            dataGrid1.TableStyles.Clear();
            dataGrid1.TableStyles.Add(ts1);
        }

        /// <summary>
        /// Returns 1 and the first stock row when the part and serial are found, 2 when there is no
        /// row, and 3 on any exception.
        /// </summary>
        private int CheckStockScan(string PartNo, string serial, out DataRow stock)
        {
            // Assigned before the try so the out parameter is set on every return path.
            stock = null;
            SqlConnection conn = new SqlConnection();
            try
            {
                SqlCommand command = new SqlCommand();
                SqlDataAdapter dataAdapter = new SqlDataAdapter();
                DataSet dataSet = new DataSet();
                DataTable dt;

                string query = "EXEC sp_get_Stock_Change_table @partNo = @partNo , @serial = @serial";
                conn.ConnectionString = LanveLin.FrmLogin.strConnString;
                conn.Open();
                command.Connection = conn;
                command.CommandText = query;
                command.CommandType = System.Data.CommandType.Text;
                // A null argument is sent as an empty string.
                command.Parameters.Add(new SqlParameter("@partNo", (object)PartNo ?? ""));
                command.Parameters.Add(new SqlParameter("@serial", (object)serial ?? ""));
                dataAdapter.SelectCommand = command;
                dataAdapter.Fill(dataSet);
                conn.Close();
                dt = dataSet.Tables[0];
                if (dt.Rows.Count > 0)
                {
                    // When several rows match, only the first one is used.
                    stock = dt.Rows[0];
                    return 1;
                }
                return 2;
            }
            catch (Exception)
            {
                conn.Close();
                return 3;
            }
        }

        void btScanLib_OnScan(string result)//read barcode
        {
            // code|class|remainder|part|qty|serial
            string[] words = result.Split('|');
            // For example, "A|B|C|P1|10|S9" gives part "P1" and serial "S9". Five or seven fields
            // are rejected.
            if (words.Length != 6)
            {
                WarningErr1 w = new WarningErr1("Kanban Format Incorrect");
                w.ShowDialog();
                return;
            }
            DataRow stock;
            int checkResult = CheckStockScan(words[3], words[5], out stock);
            if (checkResult == 2)
            {
                WarningErr1 w = new WarningErr1("Scan Kanban Incorrect");
                w.ShowDialog();
                return;
            }
            else if (checkResult == 3)
            {
                WarningErr1 w = new WarningErr1("Error Database Connection ");
                w.ShowDialog();
                return;
            }
            // A serial already listed is not listed again.
            decimal sumQty = 0;
            // One pass both detects a duplicate and adds up the listed quantities. For example,
            // with listed rows of 5 and 3 and a new qty of 2, the label shows 10.
            foreach (DisplayTable obj in lstTable)
            {
                if (obj.Partno == words[3] && obj.serialNo == words[5])
                {
                    // A repeated part/serial pair returns with no message, and both the list and
                    // the label stay unchanged.
                    return;
                }
                sumQty += Convert.ToDecimal(obj.qtySerial);
            }
            // The "qty" and "location_id" columns come from the stored procedure result.
            string qty = stock["qty"].ToString();
            lstTable.Add(new DisplayTable
            {
                DRow = (lstTable.Count + 1).ToString(),
                Partno = words[3],
                serialNo = words[5],
                locationId = stock["location_id"].ToString(),
                qtySerial = qty,
            });
            lblQtyAll.Text = (sumQty + Convert.ToDecimal(qty)).ToString();
            // The list is rebound to make the grid show the added row, and InitialDataGrid then
            // reapplies the column style.
            dataGrid1.DataSource = new BindingList<DisplayTable>(lstTable);
            InitialDataGrid();
            // Selects and shows the newest scan.
            dataGrid1.CurrentRowIndex = lstTable.Count - 1;
            dataGrid1.Focus();
        }

        /// <summary>
        /// Unhooks and disables the scanner before going back to the menu.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            // Delegate removal matches by target and method, so this new delegate removes the one
            // added in the constructor.
            btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
            btScanLib.Disable();
            FrmStockMenu._Form_StockMenuInstance.Show();
            this.Close();
        }

        void FrmStockCheck_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.ToString() == "F1")
            {
                btnBack_Click(sender, e);
            }
        }
    }
}

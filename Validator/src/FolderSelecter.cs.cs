/*
 * Implements a dialog for choosing folders: the left list shows the subfolders of the path in the
 * text box, and the user moves entries into the right list. The right list itself is then passed
 * to ReporterIn. The text box drives all browsing: each change to its text saves the path to
 * path.ini and rebuilds the left list. The browse dialog, the parent button and double-clicks
 * therefore navigate only by assigning txtSelectedPath.Text. m_SelectedFullNames holds the full
 * path of each folder in the right list, so a rebuild leaves out folders that are already chosen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Validator.Properties;

namespace Validator
{
    /// <summary>
    /// Shown modally. Its DialogResult becomes the result of the ReporterIn dialog, or Cancel
    /// through btnCancel, which is both CancelButton and a DialogResult.Cancel button.
    /// </summary>
    public class FolderSelecter : Form
    {
        /// <summary>
        /// 選擇的檢核方式
        /// 是走勢中文檔檢核還是方法名規則檢核
        /// </summary>
        private string m_FunctionType;

        /// <summary>
        /// Owns toolTip1, which is created with this container, and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private TextBox txtSelectedPath;
        private Button btnSelPath;
        private FolderBrowserDialog dlgFolderBrowser;
        private ListBox listBox1;
        private ListBox listBox2;
        private Button btnOK;
        private Button btnCancel;
        private Button btnFolderDel;
        private Button btnFolderSel;
        private ToolTip toolTip1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Button btnParent;

        /// <summary>
        /// 選擇的檔案
        /// </summary>
        private List<string> m_SelectedFullNames = new List<string>();

        /// <summary>
        /// Index of the left-list item under the mouse, or -1 for none, which matches what
        /// IndexFromPoint returns when no item is hit.
        /// </summary>
        private int hoveredIndex = -1;
        /// <summary>
        /// 建構
        /// 傳來的檢核方式
        /// </summary>
        /// <param name="functionType"></param>
        public FolderSelecter(string functionType)
        {
            // The controls must exist, and the TextChanged handler must be attached, before the
            // Load handler assigns the first path.
            InitializeComponent();
            m_FunctionType = functionType;
        }

        private void popFolderSelecter_Load(object sender, EventArgs e)
        {
            Text = "選擇" + m_FunctionType + "案件";
            btnFolderSel.Text = "選擇" + m_FunctionType + ">>";
            btnFolderDel.Text = "<<取消" + m_FunctionType;
            btnOK.Text = "確定" + m_FunctionType;

            // path.ini is a relative name, so it resolves against the current working directory,
            // not the program folder.
            if (File.Exists("path.ini"))
            {
                string lastPath = "";
                using (StreamReader sr = new StreamReader("path.ini"))
                {
                    // An empty file gives null, and Directory.Exists(null) is false, so that case
                    // falls back to the desktop.
                    lastPath = sr.ReadLine();
                }
                if (Directory.Exists(lastPath))
                {
                    txtSelectedPath.Text = lastPath;
                }
                else
                {
                    txtSelectedPath.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                }
            }
            else
            {
                txtSelectedPath.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            }
        }

        #region EventHandler - selecting path
        /// <summary>
        /// 更新選擇目錄
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSelectedPath_TextChanged(object sender, EventArgs e)
        {
            //紀錄選擇的目錄位置
            using (StreamWriter sw = new StreamWriter("path.ini", false))
            {
                // This runs on every text change, including each keystroke typed into the box, so
                // path.ini always holds the latest text, whether or not it exists.
                sw.WriteLine(txtSelectedPath.Text);
            }

            listBox1.Items.Clear();
            try
            {
                if (hasWriteAccessToFolder(txtSelectedPath.Text))
                {
                    DirectoryInfo folder = new DirectoryInfo(txtSelectedPath.Text);
                    // The left list keeps the folder it shows so that the ".." entry can reach its
                    // Parent on double-click.
                    listBox1.Tag = folder;

                    //加入上層目錄
                    if (folder.Parent != null)
                    {
                        // ".." is added as a string while every other entry is a DirectoryInfo, so
                        // handlers must test for it before casting. A drive root has no parent and
                        // gets no "..".
                        listBox1.Items.Add("..");
                    }

                    //加入目錄中子目錄
                    DirectoryInfo[] childDatas = folder.GetDirectories();
                    foreach (DirectoryInfo childData in childDatas)
                    {
                        // Folders already moved to the right list are hidden here. This filter is
                        // why btnFolderDel_Click rebuilds this list after removing entries.
                        if (!m_SelectedFullNames.Contains(childData.FullName))
                        {
                            listBox1.Items.Add(childData);
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this, "無讀取該目錄的權限!!!\n",
                        "結果", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // btnParent_Click assigns the parent path, which fires this handler again for
                    // that parent. path.ini is overwritten with the parent path.
                    btnParent_Click(sender, e);
                }
            }
            catch (Exception ex) when (ex is DirectoryNotFoundException || ex is ArgumentException || ex is NotSupportedException) { 
                MessageBox.Show(this, "目錄不存在!!!\n",
                       "結果", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //增加try檢查可不可以開啟要瀏覽的路徑
        private bool hasWriteAccessToFolder(string folderPath)
        {
            // This returns false only for UnauthorizedAccessException. A missing folder, or an empty
            // or malformed path, throws an exception that the caller catches.
            try
            {
                // Listing the folder raises UnauthorizedAccessException where its contents may not be read.
                Directory.GetDirectories(folderPath);
                // Attempt to get a list of security permissions from the folder. 
                // This will raise an exception if the path is read only or do not have access to view the permissions. 
                Directory.GetAccessControl(folderPath);
                // Both calls must finish without an UnauthorizedAccessException for the folder to
                // count as accessible.
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            catch (PlatformNotSupportedException)
            {
                // No access control lists where the program runs (Mono): the folder is listed as it is.
                return true;
            }
        }

        /// <summary>
        /// 選擇目錄
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelPath_Click(object sender, EventArgs e)
        {
            // Opens the browser at the current path. Cancelling leaves the text, and so the list,
            // unchanged.
            dlgFolderBrowser.SelectedPath = txtSelectedPath.Text;
            if (dlgFolderBrowser.ShowDialog() == DialogResult.OK)
            {
                txtSelectedPath.Text = dlgFolderBrowser.SelectedPath;
            }
        }
        #endregion
        #region EventHandler - select for checking & uncheck list
        /// <summary>
        /// 選擇要進行檢核, 點下確定按鈕
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // At least one chosen folder is required before running the check.
            if (listBox2.Items.Count <= 0)
            {
                MessageBox.Show(Resources.MSG_FOLDERSELECTER);
                return;
            }
            // The form is hidden while ReporterIn runs modally on the right list's items, then
            // closes with that dialog's result.
            Hide();
            using (ReporterIn reporterForm = new ReporterIn(listBox2, m_FunctionType))
            {
                DialogResult = reporterForm.ShowDialog();
            }
            GC.Collect();
            Close();
        }

        /// <summary>
        /// 選擇要進行檢核
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFolderSel_Click(object sender, EventArgs e)
        {
            // Only counts the selection. A selection made of ".." alone passes this test and moves
            // nothing.
            if (listBox1.SelectedIndices.Count <= 0)
            {
                MessageBox.Show(Resources.MSG_FOLDERSELECTER);
                return;
            }

            List<object> removeList = new List<object>();
            foreach (var item in listBox1.SelectedItems)
            {
                if (!item.Equals(".."))//排除選項中有后退選項所以再裡面也做處理
                {
                    listBox2.Items.Add(item);
                    // This cast holds because ".." was excluded just above, and every other
                    // left-list entry is a DirectoryInfo.
                    m_SelectedFullNames.Add(((DirectoryInfo)item).FullName);
                    removeList.Add(item);
                }
            }

            //先建立移除list再於離開迴圈刪除，避免修改正在迴圈中的集合，影響迴圈跳出
            foreach (var item in removeList)
            {
                listBox1.Items.Remove(item);
            }

            removeList = null;
        }

        /// <summary>
        /// 選擇取消要進行檢核
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFolderDel_Click(object sender, EventArgs e)
        {
            if (listBox2.SelectedIndices.Count <= 0)
            {
                MessageBox.Show(Resources.MSG_FOLDERSELECTER_CANCEL);
                return;
            }

            // The selection is copied into an array because removing an item from Items also
            // changes SelectedItems during the loop.
            object[] removeList = new object[listBox2.SelectedItems.Count];
            listBox2.SelectedItems.CopyTo(removeList, 0);
            foreach (object item in removeList)
            {
                listBox2.Items.Remove(item);
                // Removal is matched by FullName. The following rebuild of the left list then
                // shows the folder again if it sits in the current path.
                m_SelectedFullNames.Remove(((DirectoryInfo)item).FullName);
            }
            
            //因為左方可選list長度會改變，需重Query一次目錄
            txtSelectedPath_TextChanged(sender, e);
            removeList = null;
        }

        private void btnParent_Click(object sender, EventArgs e)
        {
            DirectoryInfo directoryInfo;
            try
            {
                // An empty or malformed path makes the DirectoryInfo constructor throw.
                directoryInfo = new DirectoryInfo(txtSelectedPath.Text);
            }
            catch (Exception ex) when (ex is ArgumentException || ex is NotSupportedException)
            {
                // An empty or malformed path has no parent to go to.
                return;
            }
            // A root such as C:\ has a null Parent, so the button does nothing there.
            if (directoryInfo.Parent == null)
            {
                return;
            }

            // Setting the text triggers txtSelectedPath_TextChanged, which reloads the left list
            // for the parent.
            txtSelectedPath.Text = directoryInfo.Parent.FullName;
        }
        #endregion

        private void listBox1_DoubleClick(object sender, EventArgs e)
        {
            if (listBox1.SelectedItem != null)
            {
                if (listBox1.SelectedItem.Equals(".."))
                {
                    // Parent is not null here, because ".." is only added when the listed folder
                    // has a parent.
                    txtSelectedPath.Text = ((DirectoryInfo)listBox1.Tag).Parent.FullName;
                    return;
                }

                txtSelectedPath.Text = ((DirectoryInfo)listBox1.SelectedItem).FullName;
            }
        }

        /// <summary>
        /// Double-clicking moves the selected right-list entries back, just like the cancel button.
        /// With nothing selected, it shows the cancel message.
        /// </summary>
        private void listBox2_DoubleClick(object sender, EventArgs e)
        {
            btnFolderDel_Click(sender, e);
        }

        private void listBox1_MouseMove(object sender, MouseEventArgs e)
        {
            //索引更新
            int index = listBox1.IndexFromPoint(e.Location);
            // The tooltip is reset only when the pointer moves onto a different item. For example,
            // moving within item 3 keeps index 3 and skips the update.
            if (this.hoveredIndex != index)
            {
                this.hoveredIndex = index;//更新滑鼠位置所在索引，減少判斷次數
                //轟炸測試來看出幾乎所有動作都會呼叫mousemove事件
                if (hoveredIndex > -1)
                {
                    //取得滑鼠掛到的ListBox的Items內容，執行ToolTIP跳出
                    toolTip1.Active = false;//關閉重覆轟炸
                    // Turning the tooltip off and on around SetToolTip makes the new text take
                    // effect for the item just entered.
                    toolTip1.SetToolTip(listBox1, listBox1.Items[hoveredIndex].ToString());//執行tooltip在滑鼠移過的item內容
                    toolTip1.Active = true;//開啟重覆轟炸
                }
            }
        }

        //滑鼠轉換辨識區塊需跟著繪圖更新，
        //原[DrawItemEventArgs]只會更新在item變化的區塊
        //所以調整下列繪圖內容，達到如網頁顯示效果
        private void listBox1_DrawItem(object sender, DrawItemEventArgs e)
        {
            // DrawItem can be raised with index -1, for example for an empty list, and there is no
            // item to paint then.
            if (e.Index < 0)
            {
                return;
            }

            e.DrawBackground();//繪圖背景
            // Text is white only when the item is both focused and selected. A selected item that
            // lacks focus is drawn in black.
            DrawItemState lstFocus = DrawItemState.Focus | DrawItemState.Selected;//取得listbox焦點;取得滑鼠碰觸到的位置與後台並行設定
            Brush b = ((e.State & lstFocus) == lstFocus)
                ? Brushes.White
                : Brushes.Black;//若滑鼠為焦點(並行於後台設定值，判斷)為白字，否則黑字
            e.Graphics.DrawString(listBox1.Items[e.Index].ToString(), e.Font, b, e.Bounds, StringFormat.GenericDefault);//繪圖訊息
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Paints the right list in the same way as listBox1_DrawItem, using listBox2's items.
        /// </summary>
        private void listBox2_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
            {
                return;
            }

            e.DrawBackground();//繪圖背景
            DrawItemState lstFocus = DrawItemState.Focus | DrawItemState.Selected;//取得listbox焦點;取得滑鼠碰觸到的位置與後台並行設定
            Brush b = ((e.State & lstFocus) == lstFocus)
                ? Brushes.White
                : Brushes.Black;//若滑鼠為焦點(並行於後台設定值，判斷)為白字，否則黑字
            e.Graphics.DrawString(listBox2.Items[e.Index].ToString(), e.Font, b, e.Bounds, StringFormat.GenericDefault);//繪圖訊息
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Frees the component container, and with it the tooltip, before the base form disposes
        /// the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls and attaches each handler. The TextChanged, DrawItem,
        /// DoubleClick and MouseMove subscriptions here are what connect the methods above.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            txtSelectedPath = new TextBox();
            btnSelPath = new Button();
            dlgFolderBrowser = new FolderBrowserDialog();
            listBox1 = new ListBox();
            listBox2 = new ListBox();
            btnFolderDel = new Button();
            btnFolderSel = new Button();
            toolTip1 = new ToolTip(components);
            label1 = new Label();
            label2 = new Label();
            btnOK = new Button();
            btnCancel = new Button();
            label3 = new Label();
            label4 = new Label();
            btnParent = new Button();
            SuspendLayout();
            // 
            // txtSelectedPath
            // 
            txtSelectedPath.Location = new Point(137, 25);
            txtSelectedPath.Name = "txtSelectedPath";
            txtSelectedPath.Size = new Size(612, 22);
            txtSelectedPath.TabIndex = 0;
            txtSelectedPath.TextChanged += new EventHandler(txtSelectedPath_TextChanged);
            // 
            // btnSelPath
            // 
            btnSelPath.Image = Resources.add4;
            btnSelPath.Location = new Point(26, 17);
            btnSelPath.Name = "btnSelPath";
            btnSelPath.Size = new Size(102, 58);
            btnSelPath.TabIndex = 1;
            btnSelPath.Text = "選擇工作資料夾";
            btnSelPath.TextImageRelation = TextImageRelation.ImageAboveText;
            btnSelPath.UseVisualStyleBackColor = true;
            btnSelPath.Click += new EventHandler(btnSelPath_Click);
            // 
            // dlgFolderBrowser
            // 
            dlgFolderBrowser.Description = "選擇資料夾";
            dlgFolderBrowser.RootFolder = Environment.SpecialFolder.MyComputer;
            dlgFolderBrowser.SelectedPath = "D:\\Dropbox\\00InBox\\測試資料夾";
            dlgFolderBrowser.ShowNewFolderButton = false;
            // 
            // listBox1
            // 
            listBox1.DrawMode = DrawMode.OwnerDrawFixed;
            listBox1.FormattingEnabled = true;
            listBox1.HorizontalScrollbar = true;
            listBox1.IntegralHeight = false;
            listBox1.ItemHeight = 18;
            listBox1.Location = new Point(26, 102);
            listBox1.Name = "listBox1";
            listBox1.SelectionMode = SelectionMode.MultiExtended;
            listBox1.Size = new Size(300, 388);
            listBox1.TabIndex = 2;
            listBox1.DrawItem += new DrawItemEventHandler(listBox1_DrawItem);
            listBox1.DoubleClick += new EventHandler(listBox1_DoubleClick);
            listBox1.MouseMove += new MouseEventHandler(listBox1_MouseMove);
            // 
            // listBox2
            // 
            listBox2.DrawMode = DrawMode.OwnerDrawFixed;
            listBox2.FormattingEnabled = true;
            listBox2.HorizontalScrollbar = true;
            listBox2.ItemHeight = 18;
            listBox2.Location = new Point(449, 102);
            listBox2.Name = "listBox2";
            listBox2.SelectionMode = SelectionMode.MultiExtended;
            listBox2.Size = new Size(300, 382);
            listBox2.TabIndex = 3;
            listBox2.DrawItem += new DrawItemEventHandler(listBox2_DrawItem);
            listBox2.DoubleClick += new EventHandler(listBox2_DoubleClick);
            // 
            // btnFolderDel
            // 
            btnFolderDel.Location = new Point(341, 277);
            btnFolderDel.Name = "btnFolderDel";
            btnFolderDel.Size = new Size(89, 29);
            btnFolderDel.TabIndex = 7;
            btnFolderDel.Text = "<<取消檢核";
            btnFolderDel.UseVisualStyleBackColor = true;
            btnFolderDel.Click += new EventHandler(btnFolderDel_Click);
            // 
            // btnFolderSel
            // 
            btnFolderSel.Location = new Point(341, 217);
            btnFolderSel.Name = "btnFolderSel";
            btnFolderSel.Size = new Size(89, 29);
            btnFolderSel.TabIndex = 8;
            btnFolderSel.Text = "選擇檢核>>";
            btnFolderSel.TextImageRelation = TextImageRelation.TextBeforeImage;
            btnFolderSel.UseVisualStyleBackColor = true;
            btnFolderSel.Click += new EventHandler(btnFolderSel_Click);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("新細明體", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            label1.ForeColor = SystemColors.ControlDarkDark;
            label1.Location = new Point(28, 87);
            label1.Name = "label1";
            label1.Size = new Size(281, 12);
            label1.TabIndex = 9;
            label1.Text = "可匯入案件清單 例如：D:/20120405送件資料夾/";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("新細明體", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            label2.ForeColor = SystemColors.ControlDarkDark;
            label2.Location = new Point(137, 54);
            label2.Name = "label2";
            label2.Size = new Size(165, 12);
            label2.TabIndex = 10;
            label2.Text = "選擇工作資料夾。例如：D:/";
            // 
            // btnOK
            // 
            btnOK.Image = Resources.ok;
            btnOK.Location = new Point(253, 506);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(105, 40);
            btnOK.TabIndex = 4;
            btnOK.Text = "確定檢核";
            btnOK.TextAlign = ContentAlignment.MiddleRight;
            btnOK.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Image = Resources.close;
            btnCancel.Location = new Point(419, 506);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(105, 40);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "取消";
            btnCancel.TextAlign = ContentAlignment.MiddleRight;
            btnCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("新細明體", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            label3.ForeColor = Color.Maroon;
            label3.Location = new Point(300, 54);
            label3.Name = "label3";
            label3.Size = new Size(130, 12);
            label3.TabIndex = 11;
            label3.Text = "20120405送件資料夾/";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new Font("新細明體", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            label4.ForeColor = Color.Maroon;
            label4.Location = new Point(307, 87);
            label4.Name = "label4";
            label4.Size = new Size(51, 12);
            label4.TabIndex = 12;
            label4.Text = "tw-0001";
            // 
            // btnParent
            // 
            btnParent.Location = new Point(341, 102);
            btnParent.Name = "btnParent";
            btnParent.Size = new Size(89, 29);
            btnParent.TabIndex = 13;
            btnParent.Text = ".. 至上一層";
            btnParent.TextImageRelation = TextImageRelation.TextBeforeImage;
            btnParent.UseVisualStyleBackColor = true;
            btnParent.Click += new EventHandler(btnParent_Click);
            // 
            // FolderSelecter
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(776, 553);
            ControlBox = false;
            Controls.Add(btnParent);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(btnFolderSel);
            Controls.Add(btnFolderDel);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(listBox2);
            Controls.Add(listBox1);
            Controls.Add(btnSelPath);
            Controls.Add(txtSelectedPath);
            Name = "FolderSelecter";
            Text = "選擇檢核案件";
            Load += new EventHandler(popFolderSelecter_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

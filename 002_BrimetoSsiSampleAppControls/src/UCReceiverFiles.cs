/*
 * Shows the files stored on a receiver with its free memory, and lets the user refresh, import one
 * file, delete one or all files, and cancel an import or a delete-all. Each button reports a begin
 * status and starts a Begin call on the receiver-files interface. The matching completion callback
 * moves itself onto the UI thread, calls the End method, and reports success or failure. A
 * finished read replaces FileList, whose setter rebuilds the list view, and a successful delete or
 * delete-all starts a new read. Receiver progress events drive the two progress bars, and
 * FileListViewSorter orders columns by parsing the text written into the list view.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using Brimeto.Ssi.Components.Controls;
using Brimeto.Ssi.Interfaces.Gnss.ReceiverFiles;

namespace Brimeto.Ssi.SampleApp.Controls
{

    /// <summary>
    /// The parameterless constructor only builds the controls and leaves _receiverFiles and the
    /// sorter unset, so the buttons and column clicks depend on the two-argument constructor.
    /// </summary>
    internal class UCReceiverFiles : UCReceiverFilesBase
    {
        /// <summary>
        /// All reads, imports, deletes, cancels and progress events go through this instance, which
        /// is also handed to the base class.
        /// </summary>
        private readonly ISsiReceiverFiles _receiverFiles;

        /// <summary>
        /// Null until the first read completes; import and delete dereference it only after a row
        /// is selected, and rows exist only after a read has filled the view.
        /// </summary>
        private IEnumerable<IReceiverFileInfo> _fileList;
        private ListViewColumnSorter listViewColumnSorter;
        /// <summary>
        /// Taken by the read completion and by the import and delete handlers around their use of
        /// FileList and the list view.
        /// </summary>
        private readonly Object _lockFilelist;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView fileListView;
        private System.Windows.Forms.ColumnHeader fileName;
        private System.Windows.Forms.ColumnHeader createdDate;
        private System.Windows.Forms.ColumnHeader fileSize;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox textBoxFreeMem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.Button buttonReadFileList;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonCancelImport;
        private System.Windows.Forms.ProgressBar progressBarImport;
        private System.Windows.Forms.ProgressBar progressBarDeleteAll;
        private System.Windows.Forms.Button buttonCancelDeleteAll;
        private System.Windows.Forms.Button buttonDeleteAll;

        public UCReceiverFiles()
        {
            _lockFilelist = new Object();

            InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent must run before ReadFiles because the read callback writes to the
        /// list view and the free-memory box; the read only starts here and finishes later.
        /// </summary>
        public UCReceiverFiles(IStatusDisplay statusDisplay, ISsiReceiverFiles receiverFiles)
            : base(statusDisplay, receiverFiles)
        {
            _receiverFiles = receiverFiles;
            _lockFilelist = new Object();

            InitializeComponent();
            ReadFiles();
            // Held as the base type; the column click handler changes SortColumn and Order on it,
            // and FileListViewSorter supplies the per-column comparison.
            listViewColumnSorter = new FileListViewSorter();

            fileListView.ListViewItemSorter = listViewColumnSorter;
            _receiverFiles.FileImportProgress += new EventHandler<FileImportProgressEventArgs>(ReceiverFilesFileImportProgress);
            _receiverFiles.DeleteFilesProgress += new EventHandler<DeleteFilesProgressEventArgs>(ReceiverFilesDeleteFilesProgress);
        }
        #region Event Handlers

        /// <summary>
        /// The event may arrive on a non-UI thread, so the handler requeues itself through
        /// BeginInvoke with the same arguments and sets the bar on the second pass. The designer
        /// leaves the bar at its default 0 to 100 range, and a value outside it makes ProgressBar
        /// throw.
        /// </summary>
        private void ReceiverFilesDeleteFilesProgress(object sender, DeleteFilesProgressEventArgs e)
        {
            if (this.InvokeRequired)
            { this.BeginInvoke(new EventHandler<DeleteFilesProgressEventArgs>(ReceiverFilesDeleteFilesProgress), new object[] { sender, e }); }
            else
            {
                progressBarDeleteAll.Value = e.Progress;
            }
        }

        /// <summary>
        /// Same marshalling pattern as the delete progress handler, driving the import bar instead.
        /// </summary>
        private void ReceiverFilesFileImportProgress(object sender, FileImportProgressEventArgs e)
        {
            if (this.InvokeRequired)
            { this.BeginInvoke(new EventHandler<FileImportProgressEventArgs>(ReceiverFilesFileImportProgress), new object[] { sender, e }); }
            else
            {
                progressBarImport.Value = e.Progress;
            }
        }
        #endregion
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Assigning rebuilds the list view at once, so the value must not be null; the rebuild
        /// enumerates it.
        /// </summary>
        private IEnumerable<IReceiverFileInfo> FileList
        {
            get { return _fileList; }
            set
            {
                _fileList = value;
				PopulateFileListView();
            }
        }

		private void PopulateFileListView()
		{
			// Clearing first makes a refresh replace the rows instead of appending to them.
			fileListView.Items.Clear();
			foreach (IReceiverFileInfo file in FileList)
			{
                // The date format here is parsed back by FileListViewSorter with the invariant
                // culture, so both places must change together. The size is written with the
                // current culture and parsed back as an Int32 when sorting.
                fileListView.Items.Add(new ListViewItem(new[] { file.FileName, file.Created.ToString("dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture), file.Size.ToString(CultureInfo.CurrentCulture) }));
            }
		}

        private void ButtonReadFileListClick(object sender, EventArgs e)
        {
            ReadFiles();
        }

        /// <summary>
        /// Only starts the read; the list and free memory change later in OnReadFileListCompleted.
        /// </summary>
        private void ReadFiles()
		{
			_Status.SetOperationBegin("Reading file list");
			_receiverFiles.BeginReadFileList(OnReadFileListCompleted);
		}
	
		/// <summary>
		/// If EndReadFileList throws, the list view and free-memory box keep their previous
		/// contents and only the failure is reported.
		/// </summary>
		private void OnReadFileListCompleted(IAsyncResult ar)
		{
            if (this.InvokeRequired)
            { this.BeginInvoke(new AsyncCallback(OnReadFileListCompleted), new object[] { ar }); }
			else
			{
                lock (_lockFilelist)
                {
                    try
                        {
                        var files = _receiverFiles.EndReadFileList(ar);
                            
                        // Goes through the property so that the list view is rebuilt from the new
                        // list.
                        FileList = files.ReceiverFiles;

                        textBoxFreeMem.Text = files.AvailableMemory.ToString(CultureInfo.CurrentCulture);

                        _Status.SetOperationSuccess("Reading file list");
                        
                    }
                    catch (Exception ex)
                    {
                        _Status.SetOperationFail("Reading file list", ex);
                    }
                }
			}
		}

        /// <summary>
        /// The selected row is matched back to a file by name. Duplicate names resolve to the first
        /// match, and a name missing from FileList is reported as no selection.
        /// </summary>
        private void ButtonImportClick(object sender, EventArgs e)
        {
            // Lock List while function is running
            lock (_lockFilelist)
            {
                if (fileListView.SelectedIndices.Count == 0)
                {
                    _Status.SetStatusText("No file selected");
                    return;
                }

                // MultiSelect is off, so the first selected item is the only one.
                IReceiverFileInfo file = FileList.FirstOrDefault(p => p.FileName == fileListView.SelectedItems[0].Text);
                if(file == null)
                {
                    _Status.SetStatusText("No file selected");
                    return;
                }

                // Cancelling the folder dialog ends the handler with no status change; the dialog
                // is disposed either way.
                using (FolderBrowserDialog folderDlg = new FolderBrowserDialog())
                {
                    if (folderDlg.ShowDialog() == DialogResult.OK)
                    {
                        _Status.SetOperationBegin("Import file");
                        String path = folderDlg.SelectedPath;
                        //Add "\\" to mark Path as Directory
                        _receiverFiles.BeginImportFile(file, path + "\\", OnImportFileCompleted);
                    }
                }
            }
        }

        /// <summary>
        /// The import bar is reset to 0 after both success and failure, so it is ready for the next
        /// import.
        /// </summary>
        private void OnImportFileCompleted(IAsyncResult ar)
        {
            if (this.InvokeRequired)
            { this.BeginInvoke(new AsyncCallback(OnImportFileCompleted), new object[] { ar }); }
            else
            {
                try
                {
                    _receiverFiles.EndImportFile(ar);
                    _Status.SetOperationSuccess("Import file");
                }
                catch (Exception ex)
                {
                    _Status.SetOperationFail("Import file", ex);
                }
                progressBarImport.Value = 0;
            }
         }

        /// <summary>
        /// Uses the same selection and name lookup as the import handler, but starts the delete
        /// right away without asking for confirmation.
        /// </summary>
        private void ButtonDeleteClick(object sender, EventArgs e)
        {
            //Lock List while function is running
            lock (_lockFilelist)
            {
                if (fileListView.SelectedIndices.Count == 0)
                {
                    _Status.SetStatusText("No file selected");
                    return;
                }

                IReceiverFileInfo file = FileList.FirstOrDefault(p => p.FileName == fileListView.SelectedItems[0].Text);
                if(file == null)
                {
                   _Status.SetStatusText("No file selected");
                   return;     
                }

                _Status.SetOperationBegin("Delete file");
                _receiverFiles.BeginDeleteFile(file, OnDeleteFileCompleted);
            }
        }

        /// <summary>
        /// Only a successful delete re-reads the list, so the deleted row disappears once that read
        /// completes; after a failure the list stays as it was.
        /// </summary>
        private void OnDeleteFileCompleted(IAsyncResult ar)
        {
            if (this.InvokeRequired)
            { this.BeginInvoke(new AsyncCallback(OnDeleteFileCompleted), new object[] { ar }); }
            else
            {
                try
                {
                    _receiverFiles.EndDeleteFile(ar);
                    _Status.SetOperationSuccess("Delete file");
                    ReadFiles();
                }
                catch (Exception ex)
                {
                    _Status.SetOperationFail("Delete file", ex);
                }
            }
        }

        /// <summary>
        /// Clicking the current sort column flips its direction, and clicking another column
        /// switches to it in ascending order. For example, clicking Size twice sorts ascending and
        /// then descending, and then clicking Created sorts it ascending.
        /// </summary>
        private void FileListViewColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column == listViewColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (listViewColumnSorter.Order == SortOrder.Ascending)
                {
                    listViewColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    listViewColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                listViewColumnSorter.SortColumn = e.Column;
                listViewColumnSorter.Order = SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            fileListView.Sort();
        }

        private void ButtonCancelImportClick(object sender, EventArgs e)
        {
            _Status.SetOperationBegin("Cancel Import");
            _receiverFiles.BeginCancelImport(OnCancelImportCompleted);
        }

        /// <summary>
        /// This reports only the outcome of the cancel request itself; the import's own result and
        /// bar reset happen in OnImportFileCompleted.
        /// </summary>
        private void OnCancelImportCompleted(IAsyncResult ar)
        {
            if (this.InvokeRequired)
            { this.BeginInvoke(new AsyncCallback(OnCancelImportCompleted), new object[] { ar }); }
            else
            {
                try
                {
                    _receiverFiles.EndCancelImport(ar);
                    _Status.SetOperationSuccess("Cancel Import");
                }
                catch (Exception ex)
                {
                    _Status.SetOperationFail("Cancel Import", ex);
                }
             }
        }

        private void ButtonDeleteAllClick(object sender, EventArgs e)
        {
            _Status.SetOperationBegin("Delete All Files");
            _receiverFiles.BeginDeleteAllFiles(OnDeleteAllFilesCompleted);
        }

        /// <summary>
        /// Re-reads the list only on success and resets the delete-all bar in every case.
        /// </summary>
        private void OnDeleteAllFilesCompleted(IAsyncResult ar)
        {
            if (this.InvokeRequired)
            { this.BeginInvoke(new AsyncCallback(OnDeleteAllFilesCompleted), new object[] { ar }); }
            else
            {
                try
                {
                    _receiverFiles.EndDeleteAllFiles(ar);
                    _Status.SetOperationSuccess("Delete All Files");
                    ReadFiles();
                   
                }
                catch (Exception ex)
                {
                    _Status.SetOperationFail("Delete All Files", ex);
                }
                progressBarDeleteAll.Value = 0;
            }
        }

        private void ButtonCancelDeleteAllClick(object sender, EventArgs e)
        {
            _Status.SetOperationBegin("Cancel Delete All Files");
            _receiverFiles.BeginCancelDeleteAllFiles(OnCancelDeleteAllFilesCompleted);
        }

        /// <summary>
        /// Reports only whether the cancel request completed.
        /// </summary>
        private void OnCancelDeleteAllFilesCompleted(IAsyncResult ar)
        {
            if (this.InvokeRequired)
            { this.BeginInvoke(new AsyncCallback(OnCancelDeleteAllFilesCompleted), new object[] { ar }); }
            else
            {
                try
                {
                    _receiverFiles.EndCancelDeleteAllFiles(ar);
                    _Status.SetOperationSuccess("Cancel Delete All Files");
                }
                catch (Exception ex)
                {
                    _Status.SetOperationFail("Cancel Delete All Files", ex);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Detaching stops the receiver, which outlives this panel, from calling into it once
            // it is disposed.
            if (disposing && _receiverFiles != null)
            {
                _receiverFiles.FileImportProgress -= ReceiverFilesFileImportProgress;
                _receiverFiles.DeleteFilesProgress -= ReceiverFilesDeleteFilesProgress;
            }

            // Releases the designer container after the receiver events have been detached, then
            // lets the base finish.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The column order File Name, Created, Size must match the sub-item order written by
        /// PopulateFileListView. The header texts are the keys that FileListViewSorter matches on.
        /// </summary>
        private void InitializeComponent()
        {
            this.fileListView = new System.Windows.Forms.ListView();
            this.fileName = new System.Windows.Forms.ColumnHeader();
            this.createdDate = new System.Windows.Forms.ColumnHeader();
            this.fileSize = new System.Windows.Forms.ColumnHeader();
            this.panel1 = new System.Windows.Forms.Panel();
            this.progressBarDeleteAll = new System.Windows.Forms.ProgressBar();
            this.buttonCancelDeleteAll = new System.Windows.Forms.Button();
            this.buttonDeleteAll = new System.Windows.Forms.Button();
            this.progressBarImport = new System.Windows.Forms.ProgressBar();
            this.buttonCancelImport = new System.Windows.Forms.Button();
            this.buttonReadFileList = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonImport = new System.Windows.Forms.Button();
            this.textBoxFreeMem = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // fileListView
            // 
            this.fileListView.Alignment = System.Windows.Forms.ListViewAlignment.Left;
            this.fileListView.AutoArrange = false;
            this.fileListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.fileName,
            this.createdDate,
            this.fileSize});
            this.fileListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileListView.FullRowSelect = true;
            this.fileListView.Location = new System.Drawing.Point(0, 0);
            this.fileListView.MultiSelect = false;
            this.fileListView.Name = "fileListView";
            this.fileListView.Size = new System.Drawing.Size(481, 271);
            this.fileListView.TabIndex = 0;
            this.fileListView.UseCompatibleStateImageBehavior = false;
            this.fileListView.View = System.Windows.Forms.View.Details;
            this.fileListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.FileListViewColumnClick);
            // 
            // fileName
            // 
            this.fileName.Text = "File Name";
            this.fileName.Width = 151;
            // 
            // createdDate
            // 
            this.createdDate.Text = "Created";
            this.createdDate.Width = 148;
            // 
            // fileSize
            // 
            this.fileSize.Text = "Size";
            this.fileSize.Width = 81;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.progressBarDeleteAll);
            this.panel1.Controls.Add(this.buttonCancelDeleteAll);
            this.panel1.Controls.Add(this.buttonDeleteAll);
            this.panel1.Controls.Add(this.progressBarImport);
            this.panel1.Controls.Add(this.buttonCancelImport);
            this.panel1.Controls.Add(this.buttonReadFileList);
            this.panel1.Controls.Add(this.buttonDelete);
            this.panel1.Controls.Add(this.buttonImport);
            this.panel1.Controls.Add(this.textBoxFreeMem);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 271);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(481, 104);
            this.panel1.TabIndex = 1;
            // 
            // progressBarDeleteAll
            // 
            this.progressBarDeleteAll.Location = new System.Drawing.Point(165, 36);
            this.progressBarDeleteAll.Name = "progressBarDeleteAll";
            this.progressBarDeleteAll.Size = new System.Drawing.Size(100, 22);
            this.progressBarDeleteAll.TabIndex = 9;
            // 
            // buttonCancelDeleteAll
            // 
            this.buttonCancelDeleteAll.Location = new System.Drawing.Point(271, 36);
            this.buttonCancelDeleteAll.Name = "buttonCancelDeleteAll";
            this.buttonCancelDeleteAll.Size = new System.Drawing.Size(104, 22);
            this.buttonCancelDeleteAll.TabIndex = 8;
            this.buttonCancelDeleteAll.Text = "Cancel Delete All";
            this.buttonCancelDeleteAll.UseVisualStyleBackColor = true;
            this.buttonCancelDeleteAll.Click += new System.EventHandler(this.ButtonCancelDeleteAllClick);
            // 
            // buttonDeleteAll
            // 
            this.buttonDeleteAll.Location = new System.Drawing.Point(84, 36);
            this.buttonDeleteAll.Name = "buttonDeleteAll";
            this.buttonDeleteAll.Size = new System.Drawing.Size(75, 22);
            this.buttonDeleteAll.TabIndex = 7;
            this.buttonDeleteAll.Text = "Delete All";
            this.buttonDeleteAll.UseVisualStyleBackColor = true;
            this.buttonDeleteAll.Click += new System.EventHandler(this.ButtonDeleteAllClick);
            // 
            // progressBarImport
            // 
            this.progressBarImport.Location = new System.Drawing.Point(165, 7);
            this.progressBarImport.Name = "progressBarImport";
            this.progressBarImport.Size = new System.Drawing.Size(100, 22);
            this.progressBarImport.TabIndex = 6;
            // 
            // buttonCancelImport
            // 
            this.buttonCancelImport.Location = new System.Drawing.Point(271, 7);
            this.buttonCancelImport.Name = "buttonCancelImport";
            this.buttonCancelImport.Size = new System.Drawing.Size(104, 22);
            this.buttonCancelImport.TabIndex = 5;
            this.buttonCancelImport.Text = "Cancel Import";
            this.buttonCancelImport.UseVisualStyleBackColor = true;
            this.buttonCancelImport.Click += new System.EventHandler(this.ButtonCancelImportClick);
            // 
            // buttonReadFileList
            // 
            this.buttonReadFileList.Location = new System.Drawing.Point(3, 7);
            this.buttonReadFileList.Name = "buttonReadFileList";
            this.buttonReadFileList.Size = new System.Drawing.Size(75, 22);
            this.buttonReadFileList.TabIndex = 4;
            this.buttonReadFileList.Text = "Refresh";
            this.buttonReadFileList.UseVisualStyleBackColor = true;
            this.buttonReadFileList.Click += new System.EventHandler(this.ButtonReadFileListClick);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(3, 36);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(75, 22);
            this.buttonDelete.TabIndex = 3;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.ButtonDeleteClick);
            // 
            // buttonImport
            // 
            this.buttonImport.Location = new System.Drawing.Point(84, 7);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(75, 22);
            this.buttonImport.TabIndex = 2;
            this.buttonImport.Text = "Import File";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.ButtonImportClick);
            // 
            // textBoxFreeMem
            // 
            this.textBoxFreeMem.Location = new System.Drawing.Point(123, 64);
            this.textBoxFreeMem.Name = "textBoxFreeMem";
            this.textBoxFreeMem.ReadOnly = true;
            this.textBoxFreeMem.Size = new System.Drawing.Size(101, 20);
            this.textBoxFreeMem.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(117, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Available Free Memory:";
            // 
            // UCReceiverFiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fileListView);
            this.Controls.Add(this.panel1);
            this.Name = "UCReceiverFiles";
            this.Size = new System.Drawing.Size(481, 375);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }


    /// <summary>
    /// Chooses the comparison from the header text of the clicked column, not from its index.
    /// </summary>
    internal class FileListViewSorter : ListViewColumnSorter
    {

        /// <summary>
        /// Items from two different list views skip the typed comparisons and use the base
        /// comparison.
        /// </summary>
        protected override int Compare(ListViewItem listViewX, ListViewItem listViewY, int columnToSort)
        {
            //Item should belong to the same passed listView
            if ((listViewX.ListView == listViewY.ListView))
            {
                ListView itemListView = listViewX.ListView;

                // Renaming a header in InitializeComponent makes that column fall through to the
                // base comparison without any error.
                if (itemListView.Columns[columnToSort].Text == "File Name")
                {
                    return base.Compare(listViewX, listViewY, columnToSort);
                }

                if (itemListView.Columns[columnToSort].Text == "Created")
                {
                    // ParseExact throws FormatException if the cell text does not match this exact
                    // pattern, so it must stay identical to the format used in
                    // PopulateFileListView.
                    DateTime x = DateTime.ParseExact(listViewX.SubItems[columnToSort].Text, "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None);
                    DateTime y = DateTime.ParseExact(listViewY.SubItems[columnToSort].Text, "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None);

                    // Both values are DateTime, so the comparison uses DateTime's own ordering and
                    // the culture has no effect.
                    Comparer comparer = new Comparer(CultureInfo.InvariantCulture);
                    return comparer.Compare(x, y);
                }

                if (itemListView.Columns[columnToSort].Text == "Size")
                {
                    // The size text is parsed with the current culture, as it was written. A size
                    // beyond Int32.MaxValue throws OverflowException.
                    int x = Int32.Parse(listViewX.SubItems[columnToSort].Text.Trim());
                    int y = Int32.Parse(listViewY.SubItems[columnToSort].Text.Trim());

                    // The sign of the difference gives the order. For example, 1200 against 800
                    // gives 400, which is positive, so 1200 sorts after 800 in ascending order.
                    return x - y;
                }
                // Columns that are not typed above use the base comparison.
                return base.Compare(listViewX, listViewY, columnToSort);
            }

            return base.Compare(listViewX, listViewY, columnToSort);

        }
    }
}

/*
 * A Windows Forms dialog for editing a list of graphics attributes. Each attribute has a name
 * value, a back colour and a fore colour, and the dialog shows them in a grid plus detail editors,
 * all bound to one BindingSource. Add, insert and delete buttons change the list and set a dirty
 * flag, and the two colour swatches open a colour dialog. On close, the pending edit is committed.
 * If a row was added, inserted or deleted, a soul object was given and the reflect flag is set,
 * the list is then assigned to that object's BodyAttributes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SoulLinkMap
{
    public class GraphicsEditAttribute : SoulLinkMap.BusinessFormBase
    {
        private IContainer components;
        private BindingSource attributesBindingSource;
        private DataGridView attributesDataGridView;
        private TextBox valueTextBox;
        internal System.Windows.Forms.Button btnAddRow;
        internal System.Windows.Forms.Button btnDeleteRow;
        internal System.Windows.Forms.Button btnInsertRow;
        internal System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.PictureBox pctBackColor;
        private System.Windows.Forms.PictureBox pctForeColor;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private DataGridViewTextBoxColumn AttributeValue;
        private DataGridViewTextBoxColumn AttributeBackColor;
        private DataGridViewTextBoxColumn AttributeForeColor;

        /// <summary>
        /// Receives the edited list on close; when null, nothing is written back.
        /// </summary>
        protected SoulLinkMap.SoulOfGraphics _soul;
        /// <summary>
        /// When false, the list is never assigned to the soul on close, even after row changes.
        /// </summary>
        private bool _isReflectToAllBodyList;
        /// <summary>
        /// Set only by add, insert and a delete that removed a row; name or colour edits alone
        /// leave it false.
        /// </summary>
        private bool _isEditRow;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label backColorLabel;
            System.Windows.Forms.Label foreColorLabel;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.Label valueLabel;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphicsEditAttribute));
            this.attributesDataGridView = new System.Windows.Forms.DataGridView();
            this.AttributeValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AttributeBackColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AttributeForeColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.attributesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.valueTextBox = new System.Windows.Forms.TextBox();
            this.btnAddRow = new System.Windows.Forms.Button();
            this.btnDeleteRow = new System.Windows.Forms.Button();
            this.btnInsertRow = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.pctBackColor = new System.Windows.Forms.PictureBox();
            this.pctForeColor = new System.Windows.Forms.PictureBox();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            backColorLabel = new System.Windows.Forms.Label();
            foreColorLabel = new System.Windows.Forms.Label();
            valueLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.attributesDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.attributesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctBackColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctForeColor)).BeginInit();
            this.SuspendLayout();
            // 
            // backColorLabel
            // 
            backColorLabel.AutoSize = true;
            backColorLabel.Location = new System.Drawing.Point(296, 42);
            backColorLabel.Name = "backColorLabel";
            backColorLabel.Size = new System.Drawing.Size(41, 12);
            backColorLabel.TabIndex = 1;
            backColorLabel.Text = "背景色";
            // 
            // foreColorLabel
            // 
            foreColorLabel.AutoSize = true;
            foreColorLabel.Location = new System.Drawing.Point(389, 42);
            foreColorLabel.Name = "foreColorLabel";
            foreColorLabel.Size = new System.Drawing.Size(43, 12);
            foreColorLabel.TabIndex = 3;
            foreColorLabel.Text = "文字色:";
            // 
            // valueLabel
            // 
            valueLabel.AutoSize = true;
            valueLabel.Location = new System.Drawing.Point(296, 15);
            valueLabel.Name = "valueLabel";
            valueLabel.Size = new System.Drawing.Size(41, 12);
            valueLabel.TabIndex = 5;
            valueLabel.Text = "属性名";
            // 
            // attributesDataGridView
            // 
            this.attributesDataGridView.AllowUserToAddRows = false;
            this.attributesDataGridView.AutoGenerateColumns = false;
            this.attributesDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.attributesDataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.attributesDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.AttributeValue,
            this.AttributeBackColor,
            this.AttributeForeColor});
            this.attributesDataGridView.DataSource = this.attributesBindingSource;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.attributesDataGridView.DefaultCellStyle = dataGridViewCellStyle1;
            this.attributesDataGridView.Location = new System.Drawing.Point(12, 12);
            this.attributesDataGridView.Name = "attributesDataGridView";
            this.attributesDataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.attributesDataGridView.RowTemplate.Height = 21;
            this.attributesDataGridView.Size = new System.Drawing.Size(276, 171);
            this.attributesDataGridView.TabIndex = 4;
            this.attributesDataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.attributesDataGridView_CellFormatting);
            // 
            // AttributeValue
            // 
            this.AttributeValue.DataPropertyName = "Value";
            this.AttributeValue.HeaderText = "属性名";
            this.AttributeValue.Name = "AttributeValue";
            this.AttributeValue.Width = 66;
            // 
            // AttributeBackColor
            // 
            this.AttributeBackColor.HeaderText = "背景色";
            this.AttributeBackColor.Name = "AttributeBackColor";
            this.AttributeBackColor.ReadOnly = true;
            this.AttributeBackColor.Width = 66;
            // 
            // AttributeForeColor
            // 
            this.AttributeForeColor.HeaderText = "文字色";
            this.AttributeForeColor.Name = "AttributeForeColor";
            this.AttributeForeColor.ReadOnly = true;
            this.AttributeForeColor.Width = 66;
            // 
            // attributesBindingSource
            // 
            this.attributesBindingSource.DataSource = typeof(SoulLinkMap.GraphicsAttribute);
            this.attributesBindingSource.PositionChanged += new System.EventHandler(this.attributesBindingSource_PositionChanged);
            // 
            // valueTextBox
            // 
            this.valueTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.attributesBindingSource, "Value", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.valueTextBox.Location = new System.Drawing.Point(343, 12);
            this.valueTextBox.Name = "valueTextBox";
            this.valueTextBox.Size = new System.Drawing.Size(231, 19);
            this.valueTextBox.TabIndex = 3;
            // 
            // btnAddRow
            // 
            this.btnAddRow.Location = new System.Drawing.Point(343, 85);
            this.btnAddRow.Name = "btnAddRow";
            this.btnAddRow.Size = new System.Drawing.Size(73, 27);
            this.btnAddRow.TabIndex = 0;
            this.btnAddRow.Text = "新規追加";
            this.btnAddRow.UseVisualStyleBackColor = true;
            this.btnAddRow.Click += new System.EventHandler(this.btnAddRow_Click);
            // 
            // btnDeleteRow
            // 
            this.btnDeleteRow.CausesValidation = false;
            this.btnDeleteRow.Location = new System.Drawing.Point(438, 85);
            this.btnDeleteRow.Name = "btnDeleteRow";
            this.btnDeleteRow.Size = new System.Drawing.Size(73, 27);
            this.btnDeleteRow.TabIndex = 2;
            this.btnDeleteRow.Text = "削除";
            this.btnDeleteRow.UseVisualStyleBackColor = true;
            this.btnDeleteRow.Click += new System.EventHandler(this.btnDeleteRow_Click);
            // 
            // btnInsertRow
            // 
            this.btnInsertRow.Location = new System.Drawing.Point(343, 118);
            this.btnInsertRow.Name = "btnInsertRow";
            this.btnInsertRow.Size = new System.Drawing.Size(73, 27);
            this.btnInsertRow.TabIndex = 1;
            this.btnInsertRow.Text = "行挿入";
            this.btnInsertRow.UseVisualStyleBackColor = true;
            this.btnInsertRow.Click += new System.EventHandler(this.btnInsertRow_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(501, 156);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(73, 27);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pctBackColor
            // 
            this.pctBackColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pctBackColor.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", this.attributesBindingSource, "BackColor", true));
            this.pctBackColor.Location = new System.Drawing.Point(343, 39);
            this.pctBackColor.Name = "pctBackColor";
            this.pctBackColor.Size = new System.Drawing.Size(40, 40);
            this.pctBackColor.TabIndex = 27;
            this.pctBackColor.TabStop = false;
            this.pctBackColor.Click += new System.EventHandler(this.pctColor_Click);
            // 
            // pctForeColor
            // 
            this.pctForeColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pctForeColor.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", this.attributesBindingSource, "ForeColor", true));
            this.pctForeColor.Location = new System.Drawing.Point(438, 39);
            this.pctForeColor.Name = "pctForeColor";
            this.pctForeColor.Size = new System.Drawing.Size(40, 40);
            this.pctForeColor.TabIndex = 28;
            this.pctForeColor.TabStop = false;
            this.pctForeColor.Click += new System.EventHandler(this.pctColor_Click);
            // 
            // colorDialog1
            // 
            this.colorDialog1.FullOpen = true;
            // 
            // GraphicsEditAttribute
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(586, 193);
            this.Controls.Add(this.pctForeColor);
            this.Controls.Add(this.pctBackColor);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnInsertRow);
            this.Controls.Add(this.btnAddRow);
            this.Controls.Add(this.btnDeleteRow);
            this.Controls.Add(backColorLabel);
            this.Controls.Add(foreColorLabel);
            this.Controls.Add(valueLabel);
            this.Controls.Add(this.valueTextBox);
            this.Controls.Add(this.attributesDataGridView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "GraphicsEditAttribute";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "属性編集";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.GraphicsEditAttribute_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GraphicsEditAttribute_KeyDown);
            this.Load += new System.EventHandler(this.GraphicsEditAttribute_Load);
            ((System.ComponentModel.ISupportInitialize)(this.attributesDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.attributesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctBackColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctForeColor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// A Position of -1 means the list is empty, so the detail editors start disabled until a
        /// row exists.
        /// </summary>
        public GraphicsEditAttribute(SoulLinkMap.SoulOfGraphics soul, SoulLinkMap.GraphicsAttributeList attributes, bool isReflectToAllBodyList)
        {
            this.InitializeComponent();

            _soul = soul;        
            this.attributesBindingSource.DataSource = attributes;

            _isReflectToAllBodyList = isReflectToAllBodyList;

            bool isActive = !this.attributesBindingSource.Position.Equals(-1);
            valueTextBox.Enabled = isActive;
            pctBackColor.Enabled = isActive;
            pctForeColor.Enabled = isActive;
        }

        /// <summary>
        /// Same as the other constructor, but also enables or disables the row buttons; insert
        /// follows canAddRow, like add.
        /// </summary>
        public GraphicsEditAttribute(SoulLinkMap.SoulOfGraphics soul, SoulLinkMap.GraphicsAttributeList attributes, bool isReflectToAllBodyList, bool canAddRow, bool canDeleteRow)
        {
            this.InitializeComponent();

            _soul = soul;
            this.attributesBindingSource.DataSource = attributes;

            _isReflectToAllBodyList = isReflectToAllBodyList;

            btnAddRow.Enabled = canAddRow;
            btnInsertRow.Enabled = canAddRow;
            btnDeleteRow.Enabled = canDeleteRow;
            bool isActive = !this.attributesBindingSource.Position.Equals(-1);
            valueTextBox.Enabled = isActive;
            pctBackColor.Enabled = isActive;
            pctForeColor.Enabled = isActive;
        }

        /// <summary>
        /// KeyPreview is on, so Escape reaches the form even while a child control has focus;
        /// closing runs the write-back in FormClosed.
        /// </summary>
        void GraphicsEditAttribute_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void GraphicsEditAttribute_Load(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Appends a new attribute at the end of the list; the commit first saves any pending edit
        /// of the row that is about to stop being current.
        /// </summary>
        private void btnAddRow_Click(object sender, System.EventArgs e)
        {
            this.Commit();

            SoulLinkMap.GraphicsAttribute newItem = (SoulLinkMap.GraphicsAttribute)this.attributesBindingSource.AddNew();
            // Makes the new item current so the editors act on it, as the insert does.
            this.attributesBindingSource.Position = this.attributesBindingSource.IndexOf(newItem);
            this.valueTextBox.Focus();
            _isEditRow = true;
        }

        /// <summary>
        /// Inserts before the current row; an empty list has Position -1, so index 0 is used then.
        /// Example: with 3 rows and row 1 current, the new item goes to index 1 and the old row 1
        /// moves to 2.
        /// </summary>
        private void btnInsertRow_Click(object sender, System.EventArgs e)
        {
            this.Commit();

            int index = this.attributesBindingSource.Count.Equals(0) ? 0 : this.attributesBindingSource.Position;

            SoulLinkMap.GraphicsAttribute newItem = new SoulLinkMap.GraphicsAttribute();
            this.attributesBindingSource.Insert(index, newItem);
            this.attributesBindingSource.Position = index;

            this.valueTextBox.Focus();
            _isEditRow = true;
        }

        /// <summary>
        /// Does nothing on an empty list.
        /// </summary>
        private void btnDeleteRow_Click(object sender, System.EventArgs e)
        {
            this.Commit();

            if (this.attributesBindingSource.Count > 0)
            {
                this.attributesBindingSource.RemoveCurrent();
                _isEditRow = true;
            }
        }

        /// <summary>
        /// Pushes bound control values into the current item and ends its edit; called before every
        /// list change and on close so no edit is lost.
        /// </summary>
        private void Commit()
        {
            this.attributesBindingSource.CurrencyManager.EndCurrentEdit();
        }

        /// <summary>
        /// Position becomes -1 when the list empties, for example after deleting the last row,
        /// which disables the detail editors again.
        /// </summary>
        private void attributesBindingSource_PositionChanged(object sender, System.EventArgs e)
        {
            bool isActive = !this.attributesBindingSource.Position.Equals(-1);
            valueTextBox.Enabled = isActive;
            pctBackColor.Enabled = isActive;
            pctForeColor.Enabled = isActive;
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Commits before the check so the assigned list holds the last typed value.
        /// </summary>
        private void GraphicsEditAttribute_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            this.Commit();

            if (_isEditRow)
            {
                if (_soul != null)
                {
                    if (_isReflectToAllBodyList)
                    {
                        _soul.BodyAttributes = this.attributesBindingSource.DataSource as SoulLinkMap.GraphicsAttributeList;
                    }
                }
            }
        }

        /// <summary>
        /// Shared by both swatches; each swatch's BackColor is bound to a different attribute
        /// property, so the sender decides which colour changes. Cancelling leaves everything
        /// unchanged.
        /// </summary>
        private void pctColor_Click(object sender, System.EventArgs e)
        {
            PictureBox pc = (PictureBox)sender;
            colorDialog1.Color = pc.BackColor;
            if (colorDialog1.ShowDialog(this) == DialogResult.OK)
            {
                pc.BackColor = colorDialog1.Color;
                // The binding writes the picked colour into the current attribute (Mono's
                // EndCurrentEdit does not read the controls), and Commit ends the edit so the grid
                // shows it.
                pc.DataBindings["BackColor"].WriteValue();
                this.Commit();
            }
        }

        /// <summary>
        /// Negative indices are header cells and are skipped. The name column previews both
        /// colours, while the two colour columns have no bound property and show only their colour
        /// as the cell background.
        /// </summary>
        private void attributesDataGridView_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            DataGridViewCell targetCell = attributesDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];

            if (targetCell.OwningColumn.Name.Equals("AttributeValue"))
            {
                SoulLinkMap.GraphicsAttribute attr = (this.attributesBindingSource.DataSource as SoulLinkMap.GraphicsAttributeList)
                    [e.RowIndex];

                e.CellStyle.BackColor = attr.BackColor;
                e.CellStyle.ForeColor = attr.ForeColor;
            }

            if (targetCell.OwningColumn.Name.Equals("AttributeBackColor"))
            {
                SoulLinkMap.GraphicsAttribute attr = (this.attributesBindingSource.DataSource as SoulLinkMap.GraphicsAttributeList)
                    [e.RowIndex];

                e.CellStyle.BackColor = attr.BackColor;
            }

            if (targetCell.OwningColumn.Name.Equals("AttributeForeColor"))
            {
                SoulLinkMap.GraphicsAttribute attr = (this.attributesBindingSource.DataSource as SoulLinkMap.GraphicsAttributeList)
                    [e.RowIndex];

                e.CellStyle.BackColor = attr.ForeColor;
            }
        }
    }
}

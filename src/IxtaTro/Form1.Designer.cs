using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IxtaTro
{
    partial class Form1
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.comboPersonal = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkLimpiarPrimero = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabHorasTrabajadas = new System.Windows.Forms.TabPage();
            this.dgResumen2 = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.verDetallesDeAsistenciaDeEstaPersonaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eliminarRenglonesDelReporteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eliminarEstaColumnaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.actualizarReporteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imprimirReporteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPorEmpleado = new System.Windows.Forms.TabPage();
            this.dgviewPeriodo = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabResumen1 = new System.Windows.Forms.TabPage();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabConcentrado = new System.Windows.Forms.TabPage();
            this.dgvConcentrado = new System.Windows.Forms.DataGridView();
            this.tabMensajes = new System.Windows.Forms.TabPage();
            this.tabSQL = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.dgSQL = new System.Windows.Forms.DataGridView();
            this.txtSQL = new System.Windows.Forms.TextBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.btnEjecutarSQL = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.txtConfiguracion = new System.Windows.Forms.TextBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.dtFecha2 = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.dtFecha1 = new System.Windows.Forms.DateTimePicker();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnArchivo = new System.Windows.Forms.ToolStripDropDownButton();
            this.configurarConexiónDeRedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configurarlectorasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.actualizarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.guardarEnFormatoDeTextoparaAbrirConExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.guardarReportesDetalladosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.guardarArchivosDeTextoParaTodosLosEmpleadosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verMensajesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.avanzadoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.salirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnFechasLista = new System.Windows.Forms.ToolStripDropDownButton();
            this.estasemanaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.laSemanapasadaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.estemesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.elMesPasadoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.moverSemanaAtrásToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moverUnaSemanaAdelanteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.otroRangoDeFechasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAtrasUnaSemana = new System.Windows.Forms.ToolStripButton();
            this.btnAdelanteUnaSemana = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnActualizar = new System.Windows.Forms.ToolStripButton();
            this.btnVistaPrevia = new System.Windows.Forms.ToolStripButton();
            this.btnReporte = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.printDocument2 = new System.Drawing.Printing.PrintDocument();
            this.saveFileDialog2 = new System.Windows.Forms.SaveFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblEstado = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressbar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.lblCancelar = new System.Windows.Forms.ToolStripStatusLabel();
            this.tabControl1.SuspendLayout();
            this.tabHorasTrabajadas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgResumen2)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.tabPorEmpleado.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgviewPeriodo)).BeginInit();
            this.panel1.SuspendLayout();
            this.tabResumen1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.tabConcentrado.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConcentrado)).BeginInit();
            this.tabMensajes.SuspendLayout();
            this.tabSQL.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSQL)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel6.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Location = new System.Drawing.Point(3, 3);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(662, 168);
            this.textBox1.TabIndex = 0;
            // 
            // comboPersonal
            // 
            this.comboPersonal.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboPersonal.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboPersonal.FormattingEnabled = true;
            this.comboPersonal.Location = new System.Drawing.Point(68, 7);
            this.comboPersonal.MaxDropDownItems = 32;
            this.comboPersonal.Name = "comboPersonal";
            this.comboPersonal.Size = new System.Drawing.Size(325, 21);
            this.comboPersonal.TabIndex = 2;
            this.comboPersonal.SelectedIndexChanged += new System.EventHandler(this.comboPersonal_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Empleado:";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // chkLimpiarPrimero
            // 
            this.chkLimpiarPrimero.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkLimpiarPrimero.AutoSize = true;
            this.chkLimpiarPrimero.Checked = true;
            this.chkLimpiarPrimero.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLimpiarPrimero.Location = new System.Drawing.Point(510, 9);
            this.chkLimpiarPrimero.Name = "chkLimpiarPrimero";
            this.chkLimpiarPrimero.Size = new System.Drawing.Size(147, 17);
            this.chkLimpiarPrimero.TabIndex = 9;
            this.chkLimpiarPrimero.Text = "Limpiar resultados primero";
            this.chkLimpiarPrimero.UseVisualStyleBackColor = true;
            this.chkLimpiarPrimero.Visible = false;
            this.chkLimpiarPrimero.CheckedChanged += new System.EventHandler(this.chkLimpiarPrimero_CheckedChanged);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(399, 5);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(105, 23);
            this.button1.TabIndex = 10;
            this.button1.Text = "Consultar &todo";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "csv";
            this.saveFileDialog1.FileName = "*.csv";
            this.saveFileDialog1.Filter = "Archivo de excel (separado por coma) | *.csv | Todos los archivos | *.*";
            this.saveFileDialog1.InitialDirectory = ".";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabHorasTrabajadas);
            this.tabControl1.Controls.Add(this.tabPorEmpleado);
            this.tabControl1.Controls.Add(this.tabResumen1);
            this.tabControl1.Controls.Add(this.tabConcentrado);
            this.tabControl1.Controls.Add(this.tabMensajes);
            this.tabControl1.Controls.Add(this.tabSQL);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 90);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(676, 222);
            this.tabControl1.TabIndex = 11;
            // 
            // tabHorasTrabajadas
            // 
            this.tabHorasTrabajadas.Controls.Add(this.dgResumen2);
            this.tabHorasTrabajadas.Location = new System.Drawing.Point(4, 22);
            this.tabHorasTrabajadas.Name = "tabHorasTrabajadas";
            this.tabHorasTrabajadas.Padding = new System.Windows.Forms.Padding(3);
            this.tabHorasTrabajadas.Size = new System.Drawing.Size(668, 196);
            this.tabHorasTrabajadas.TabIndex = 6;
            this.tabHorasTrabajadas.Text = "Resumen";
            this.tabHorasTrabajadas.UseVisualStyleBackColor = true;
            // 
            // dgResumen2
            // 
            this.dgResumen2.AllowUserToAddRows = false;
            this.dgResumen2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgResumen2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgResumen2.ContextMenuStrip = this.contextMenuStrip1;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgResumen2.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgResumen2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgResumen2.Location = new System.Drawing.Point(3, 3);
            this.dgResumen2.Name = "dgResumen2";
            this.dgResumen2.ReadOnly = true;
            this.dgResumen2.Size = new System.Drawing.Size(662, 190);
            this.dgResumen2.TabIndex = 0;
            this.dgResumen2.DoubleClick += new System.EventHandler(this.dgResumen2_DoubleClick);
            this.dgResumen2.Paint += new System.Windows.Forms.PaintEventHandler(this.dgResumen2_Paint);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.verDetallesDeAsistenciaDeEstaPersonaToolStripMenuItem,
            this.eliminarRenglonesDelReporteToolStripMenuItem,
            this.eliminarEstaColumnaToolStripMenuItem,
            this.toolStripMenuItem3,
            this.actualizarReporteToolStripMenuItem,
            this.imprimirReporteToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(290, 120);
            // 
            // verDetallesDeAsistenciaDeEstaPersonaToolStripMenuItem
            // 
            this.verDetallesDeAsistenciaDeEstaPersonaToolStripMenuItem.Name = "verDetallesDeAsistenciaDeEstaPersonaToolStripMenuItem";
            this.verDetallesDeAsistenciaDeEstaPersonaToolStripMenuItem.Size = new System.Drawing.Size(289, 22);
            this.verDetallesDeAsistenciaDeEstaPersonaToolStripMenuItem.Text = "Ver detalles de asistencia de esta persona";
            this.verDetallesDeAsistenciaDeEstaPersonaToolStripMenuItem.Click += new System.EventHandler(this.dgResumen2_DoubleClick);
            // 
            // eliminarRenglonesDelReporteToolStripMenuItem
            // 
            this.eliminarRenglonesDelReporteToolStripMenuItem.Name = "eliminarRenglonesDelReporteToolStripMenuItem";
            this.eliminarRenglonesDelReporteToolStripMenuItem.Size = new System.Drawing.Size(289, 22);
            this.eliminarRenglonesDelReporteToolStripMenuItem.Text = "Ocultar renglones seleccionados";
            this.eliminarRenglonesDelReporteToolStripMenuItem.Click += new System.EventHandler(this.eliminarRenglonesDelReporteToolStripMenuItem_Click);
            // 
            // eliminarEstaColumnaToolStripMenuItem
            // 
            this.eliminarEstaColumnaToolStripMenuItem.Name = "eliminarEstaColumnaToolStripMenuItem";
            this.eliminarEstaColumnaToolStripMenuItem.Size = new System.Drawing.Size(289, 22);
            this.eliminarEstaColumnaToolStripMenuItem.Text = "Ocultar esta columna";
            this.eliminarEstaColumnaToolStripMenuItem.Click += new System.EventHandler(this.eliminarEstaColumnaToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(286, 6);
            // 
            // actualizarReporteToolStripMenuItem
            // 
            this.actualizarReporteToolStripMenuItem.Name = "actualizarReporteToolStripMenuItem";
            this.actualizarReporteToolStripMenuItem.Size = new System.Drawing.Size(289, 22);
            this.actualizarReporteToolStripMenuItem.Text = "Volver a cargar reporte (actualizar)";
            this.actualizarReporteToolStripMenuItem.Click += new System.EventHandler(this.btnActualizar_Click);
            // 
            // imprimirReporteToolStripMenuItem
            // 
            this.imprimirReporteToolStripMenuItem.Name = "imprimirReporteToolStripMenuItem";
            this.imprimirReporteToolStripMenuItem.Size = new System.Drawing.Size(289, 22);
            this.imprimirReporteToolStripMenuItem.Text = "Imprimir reporte...";
            this.imprimirReporteToolStripMenuItem.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // tabPorEmpleado
            // 
            this.tabPorEmpleado.Controls.Add(this.dgviewPeriodo);
            this.tabPorEmpleado.Controls.Add(this.panel1);
            this.tabPorEmpleado.Location = new System.Drawing.Point(4, 22);
            this.tabPorEmpleado.Name = "tabPorEmpleado";
            this.tabPorEmpleado.Padding = new System.Windows.Forms.Padding(3);
            this.tabPorEmpleado.Size = new System.Drawing.Size(668, 174);
            this.tabPorEmpleado.TabIndex = 2;
            this.tabPorEmpleado.Text = "Revisión detallada por empleado";
            this.tabPorEmpleado.UseVisualStyleBackColor = true;
            // 
            // dgviewPeriodo
            // 
            this.dgviewPeriodo.AllowUserToAddRows = false;
            this.dgviewPeriodo.AllowUserToDeleteRows = false;
            this.dgviewPeriodo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgviewPeriodo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgviewPeriodo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgviewPeriodo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgviewPeriodo.Location = new System.Drawing.Point(3, 40);
            this.dgviewPeriodo.Name = "dgviewPeriodo";
            this.dgviewPeriodo.ReadOnly = true;
            this.dgviewPeriodo.Size = new System.Drawing.Size(662, 131);
            this.dgviewPeriodo.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.comboPersonal);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.chkLimpiarPrimero);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(662, 37);
            this.panel1.TabIndex = 1;
            // 
            // tabResumen1
            // 
            this.tabResumen1.Controls.Add(this.dataGridView2);
            this.tabResumen1.Location = new System.Drawing.Point(4, 22);
            this.tabResumen1.Name = "tabResumen1";
            this.tabResumen1.Padding = new System.Windows.Forms.Padding(3);
            this.tabResumen1.Size = new System.Drawing.Size(668, 174);
            this.tabResumen1.TabIndex = 1;
            this.tabResumen1.Text = "Resumen de datos";
            this.tabResumen1.UseVisualStyleBackColor = true;
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column5,
            this.Column6,
            this.Column7,
            this.Column8,
            this.Column3,
            this.Column4});
            this.dataGridView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView2.Location = new System.Drawing.Point(3, 3);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.ReadOnly = true;
            this.dataGridView2.Size = new System.Drawing.Size(662, 168);
            this.dataGridView2.TabIndex = 0;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "EmpId";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Nombre del empleado";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "Departamento";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "Division";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // Column7
            // 
            this.Column7.HeaderText = "Edificio";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            // 
            // Column8
            // 
            this.Column8.HeaderText = "Ubicacion";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "Checadas en el periodo";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "Resumen";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // tabConcentrado
            // 
            this.tabConcentrado.Controls.Add(this.dgvConcentrado);
            this.tabConcentrado.Location = new System.Drawing.Point(4, 22);
            this.tabConcentrado.Name = "tabConcentrado";
            this.tabConcentrado.Padding = new System.Windows.Forms.Padding(3);
            this.tabConcentrado.Size = new System.Drawing.Size(668, 174);
            this.tabConcentrado.TabIndex = 3;
            this.tabConcentrado.Text = "Concentrado";
            this.tabConcentrado.UseVisualStyleBackColor = true;
            // 
            // dgvConcentrado
            // 
            this.dgvConcentrado.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvConcentrado.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.dgvConcentrado.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvConcentrado.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvConcentrado.Location = new System.Drawing.Point(3, 3);
            this.dgvConcentrado.Name = "dgvConcentrado";
            this.dgvConcentrado.Size = new System.Drawing.Size(662, 168);
            this.dgvConcentrado.TabIndex = 0;
            // 
            // tabMensajes
            // 
            this.tabMensajes.Controls.Add(this.textBox1);
            this.tabMensajes.Location = new System.Drawing.Point(4, 22);
            this.tabMensajes.Name = "tabMensajes";
            this.tabMensajes.Padding = new System.Windows.Forms.Padding(3);
            this.tabMensajes.Size = new System.Drawing.Size(668, 174);
            this.tabMensajes.TabIndex = 4;
            this.tabMensajes.Text = "Mensajes de sistema";
            this.tabMensajes.UseVisualStyleBackColor = true;
            // 
            // tabSQL
            // 
            this.tabSQL.Controls.Add(this.panel4);
            this.tabSQL.Controls.Add(this.txtSQL);
            this.tabSQL.Controls.Add(this.panel5);
            this.tabSQL.Location = new System.Drawing.Point(4, 22);
            this.tabSQL.Name = "tabSQL";
            this.tabSQL.Padding = new System.Windows.Forms.Padding(3);
            this.tabSQL.Size = new System.Drawing.Size(668, 174);
            this.tabSQL.TabIndex = 5;
            this.tabSQL.Text = "SQL";
            this.tabSQL.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.dgSQL);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(3, 157);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(553, 14);
            this.panel4.TabIndex = 3;
            // 
            // dgSQL
            // 
            this.dgSQL.AllowUserToAddRows = false;
            this.dgSQL.AllowUserToDeleteRows = false;
            this.dgSQL.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgSQL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgSQL.Location = new System.Drawing.Point(0, 0);
            this.dgSQL.Name = "dgSQL";
            this.dgSQL.ReadOnly = true;
            this.dgSQL.Size = new System.Drawing.Size(553, 14);
            this.dgSQL.TabIndex = 2;
            // 
            // txtSQL
            // 
            this.txtSQL.BackColor = System.Drawing.Color.Silver;
            this.txtSQL.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtSQL.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSQL.Location = new System.Drawing.Point(3, 3);
            this.txtSQL.Multiline = true;
            this.txtSQL.Name = "txtSQL";
            this.txtSQL.Size = new System.Drawing.Size(553, 154);
            this.txtSQL.TabIndex = 0;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.button2);
            this.panel5.Controls.Add(this.btnEjecutarSQL);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel5.Location = new System.Drawing.Point(556, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(109, 168);
            this.panel5.TabIndex = 4;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(6, 32);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "Todo";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click_1);
            // 
            // btnEjecutarSQL
            // 
            this.btnEjecutarSQL.Location = new System.Drawing.Point(6, 3);
            this.btnEjecutarSQL.Name = "btnEjecutarSQL";
            this.btnEjecutarSQL.Size = new System.Drawing.Size(75, 23);
            this.btnEjecutarSQL.TabIndex = 1;
            this.btnEjecutarSQL.Text = "Ejecutar";
            this.btnEjecutarSQL.UseVisualStyleBackColor = true;
            this.btnEjecutarSQL.Click += new System.EventHandler(this.btnEjecutarSQL_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.Controls.Add(this.panel7);
            this.panel2.Controls.Add(this.panel6);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 31);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(676, 59);
            this.panel2.TabIndex = 23;
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.txtConfiguracion);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(187, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(489, 59);
            this.panel7.TabIndex = 38;
            // 
            // txtConfiguracion
            // 
            this.txtConfiguracion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtConfiguracion.Location = new System.Drawing.Point(0, 0);
            this.txtConfiguracion.Multiline = true;
            this.txtConfiguracion.Name = "txtConfiguracion";
            this.txtConfiguracion.ReadOnly = true;
            this.txtConfiguracion.Size = new System.Drawing.Size(489, 59);
            this.txtConfiguracion.TabIndex = 0;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.label3);
            this.panel6.Controls.Add(this.dtFecha2);
            this.panel6.Controls.Add(this.label2);
            this.panel6.Controls.Add(this.dtFecha1);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(187, 59);
            this.panel6.TabIndex = 37;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 33);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 13);
            this.label3.TabIndex = 35;
            this.label3.Text = "Fecha final:";
            // 
            // dtFecha2
            // 
            this.dtFecha2.CalendarTitleForeColor = System.Drawing.SystemColors.ButtonFace;
            this.dtFecha2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtFecha2.Location = new System.Drawing.Point(78, 29);
            this.dtFecha2.Name = "dtFecha2";
            this.dtFecha2.Size = new System.Drawing.Size(100, 20);
            this.dtFecha2.TabIndex = 33;
            this.dtFecha2.ValueChanged += new System.EventHandler(this.dtFecha2_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 13);
            this.label2.TabIndex = 34;
            this.label2.Text = "Fecha inicial:";
            // 
            // dtFecha1
            // 
            this.dtFecha1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtFecha1.Location = new System.Drawing.Point(78, 3);
            this.dtFecha1.Name = "dtFecha1";
            this.dtFecha1.Size = new System.Drawing.Size(100, 20);
            this.dtFecha1.TabIndex = 32;
            this.dtFecha1.ValueChanged += new System.EventHandler(this.dtFecha1_ValueChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnArchivo,
            this.toolStripSeparator2,
            this.btnFechasLista,
            this.btnAtrasUnaSemana,
            this.btnAdelanteUnaSemana,
            this.toolStripSeparator4,
            this.btnActualizar,
            this.btnVistaPrevia,
            this.btnReporte,
            this.toolStripSeparator1,
            this.toolStripButton1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(676, 31);
            this.toolStrip1.TabIndex = 47;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
            // 
            // btnArchivo
            // 
            this.btnArchivo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configurarConexiónDeRedToolStripMenuItem,
            this.configurarlectorasToolStripMenuItem,
            this.toolStripMenuItem4,
            this.actualizarToolStripMenuItem,
            this.toolStripSeparator5,
            this.guardarEnFormatoDeTextoparaAbrirConExcelToolStripMenuItem,
            this.guardarReportesDetalladosToolStripMenuItem,
            this.verMensajesToolStripMenuItem,
            this.avanzadoToolStripMenuItem,
            this.toolStripSeparator3,
            this.salirToolStripMenuItem});
            this.btnArchivo.Image = ((System.Drawing.Image)(resources.GetObject("btnArchivo.Image")));
            this.btnArchivo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnArchivo.Name = "btnArchivo";
            this.btnArchivo.Size = new System.Drawing.Size(85, 28);
            this.btnArchivo.Text = "Archivo";
            // 
            // configurarConexiónDeRedToolStripMenuItem
            // 
            this.configurarConexiónDeRedToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("configurarConexiónDeRedToolStripMenuItem.Image")));
            this.configurarConexiónDeRedToolStripMenuItem.Name = "configurarConexiónDeRedToolStripMenuItem";
            this.configurarConexiónDeRedToolStripMenuItem.Size = new System.Drawing.Size(316, 22);
            this.configurarConexiónDeRedToolStripMenuItem.Text = "&Configurar conexión de red..";
            this.configurarConexiónDeRedToolStripMenuItem.Click += new System.EventHandler(this.btnConfiguracionDeRed_Click);
            // 
            // configurarlectorasToolStripMenuItem
            // 
            this.configurarlectorasToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("configurarlectorasToolStripMenuItem.Image")));
            this.configurarlectorasToolStripMenuItem.Name = "configurarlectorasToolStripMenuItem";
            this.configurarlectorasToolStripMenuItem.Size = new System.Drawing.Size(316, 22);
            this.configurarlectorasToolStripMenuItem.Text = "Configurar &lectoras y opciones generales...";
            this.configurarlectorasToolStripMenuItem.Click += new System.EventHandler(this.btnConfigurar_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(313, 6);
            // 
            // actualizarToolStripMenuItem
            // 
            this.actualizarToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("actualizarToolStripMenuItem.Image")));
            this.actualizarToolStripMenuItem.Name = "actualizarToolStripMenuItem";
            this.actualizarToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.actualizarToolStripMenuItem.Size = new System.Drawing.Size(316, 22);
            this.actualizarToolStripMenuItem.Text = "&Actualizar";
            this.actualizarToolStripMenuItem.Click += new System.EventHandler(this.btnActualizar_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(313, 6);
            // 
            // guardarEnFormatoDeTextoparaAbrirConExcelToolStripMenuItem
            // 
            this.guardarEnFormatoDeTextoparaAbrirConExcelToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("guardarEnFormatoDeTextoparaAbrirConExcelToolStripMenuItem.Image")));
            this.guardarEnFormatoDeTextoparaAbrirConExcelToolStripMenuItem.Name = "guardarEnFormatoDeTextoparaAbrirConExcelToolStripMenuItem";
            this.guardarEnFormatoDeTextoparaAbrirConExcelToolStripMenuItem.Size = new System.Drawing.Size(316, 22);
            this.guardarEnFormatoDeTextoparaAbrirConExcelToolStripMenuItem.Text = "&Guardar archivo de texto (para abrir con Excel)";
            this.guardarEnFormatoDeTextoparaAbrirConExcelToolStripMenuItem.Click += new System.EventHandler(this.toolStripButton1_Click_1);
            // 
            // guardarReportesDetalladosToolStripMenuItem
            // 
            this.guardarReportesDetalladosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.guardarArchivosDeTextoParaTodosLosEmpleadosToolStripMenuItem});
            this.guardarReportesDetalladosToolStripMenuItem.Name = "guardarReportesDetalladosToolStripMenuItem";
            this.guardarReportesDetalladosToolStripMenuItem.Size = new System.Drawing.Size(316, 22);
            this.guardarReportesDetalladosToolStripMenuItem.Text = "Crear reportes detallados";
            this.guardarReportesDetalladosToolStripMenuItem.Click += new System.EventHandler(this.guardarReportesDetalladosToolStripMenuItem_Click);
            // 
            // guardarArchivosDeTextoParaTodosLosEmpleadosToolStripMenuItem
            // 
            this.guardarArchivosDeTextoParaTodosLosEmpleadosToolStripMenuItem.Name = "guardarArchivosDeTextoParaTodosLosEmpleadosToolStripMenuItem";
            this.guardarArchivosDeTextoParaTodosLosEmpleadosToolStripMenuItem.Size = new System.Drawing.Size(355, 22);
            this.guardarArchivosDeTextoParaTodosLosEmpleadosToolStripMenuItem.Text = "Guardar archivos de texto para todos los empleados...";
            this.guardarArchivosDeTextoParaTodosLosEmpleadosToolStripMenuItem.Click += new System.EventHandler(this.guardarArchivosDeTextoParaTodosLosEmpleadosToolStripMenuItem_Click_1);
            // 
            // verMensajesToolStripMenuItem
            // 
            this.verMensajesToolStripMenuItem.Name = "verMensajesToolStripMenuItem";
            this.verMensajesToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.F1 | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.verMensajesToolStripMenuItem.ShowShortcutKeys = false;
            this.verMensajesToolStripMenuItem.Size = new System.Drawing.Size(316, 22);
            this.verMensajesToolStripMenuItem.Text = "Ver mensajes...";
            this.verMensajesToolStripMenuItem.Visible = false;
            this.verMensajesToolStripMenuItem.Click += new System.EventHandler(this.verMensajesToolStripMenuItem_Click);
            // 
            // avanzadoToolStripMenuItem
            // 
            this.avanzadoToolStripMenuItem.Name = "avanzadoToolStripMenuItem";
            this.avanzadoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.F8 | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt)));
            this.avanzadoToolStripMenuItem.ShowShortcutKeys = false;
            this.avanzadoToolStripMenuItem.Size = new System.Drawing.Size(316, 22);
            this.avanzadoToolStripMenuItem.Text = "Avanzado...";
            this.avanzadoToolStripMenuItem.Visible = false;
            this.avanzadoToolStripMenuItem.Click += new System.EventHandler(this.avanzadoToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(313, 6);
            // 
            // salirToolStripMenuItem
            // 
            this.salirToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("salirToolStripMenuItem.Image")));
            this.salirToolStripMenuItem.Name = "salirToolStripMenuItem";
            this.salirToolStripMenuItem.Size = new System.Drawing.Size(316, 22);
            this.salirToolStripMenuItem.Text = "&Salir";
            this.salirToolStripMenuItem.Click += new System.EventHandler(this.salirToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
            // 
            // btnFechasLista
            // 
            this.btnFechasLista.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.estasemanaToolStripMenuItem,
            this.laSemanapasadaToolStripMenuItem,
            this.estemesToolStripMenuItem,
            this.elMesPasadoToolStripMenuItem,
            this.toolStripMenuItem1,
            this.moverSemanaAtrásToolStripMenuItem,
            this.moverUnaSemanaAdelanteToolStripMenuItem,
            this.toolStripMenuItem2,
            this.otroRangoDeFechasToolStripMenuItem});
            this.btnFechasLista.Image = ((System.Drawing.Image)(resources.GetObject("btnFechasLista.Image")));
            this.btnFechasLista.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFechasLista.Name = "btnFechasLista";
            this.btnFechasLista.Size = new System.Drawing.Size(80, 28);
            this.btnFechasLista.Text = "Fechas";
            this.btnFechasLista.Click += new System.EventHandler(this.btnFechasLista_Click);
            // 
            // estasemanaToolStripMenuItem
            // 
            this.estasemanaToolStripMenuItem.Name = "estasemanaToolStripMenuItem";
            this.estasemanaToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.estasemanaToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.estasemanaToolStripMenuItem.Tag = "1";
            this.estasemanaToolStripMenuItem.Text = "Esta &semana";
            this.estasemanaToolStripMenuItem.Click += new System.EventHandler(this.estasemanaToolStripMenuItem_Click);
            // 
            // laSemanapasadaToolStripMenuItem
            // 
            this.laSemanapasadaToolStripMenuItem.Name = "laSemanapasadaToolStripMenuItem";
            this.laSemanapasadaToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.laSemanapasadaToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.laSemanapasadaToolStripMenuItem.Tag = "2";
            this.laSemanapasadaToolStripMenuItem.Text = "La semana &pasada";
            this.laSemanapasadaToolStripMenuItem.Click += new System.EventHandler(this.estasemanaToolStripMenuItem_Click);
            //
            // estemesToolStripMenuItem
            // 
            this.estemesToolStripMenuItem.Name = "estemesToolStripMenuItem";
            this.estemesToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.estemesToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.estemesToolStripMenuItem.Tag = "3";
            this.estemesToolStripMenuItem.Text = "Este &mes";
            this.estemesToolStripMenuItem.Click += new System.EventHandler(this.estasemanaToolStripMenuItem_Click);
            // 
            // elMesPasadoToolStripMenuItem
            // 
            this.elMesPasadoToolStripMenuItem.Name = "elMesPasadoToolStripMenuItem";
            this.elMesPasadoToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.elMesPasadoToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.elMesPasadoToolStripMenuItem.Tag = "4";
            this.elMesPasadoToolStripMenuItem.Text = "El m&es pasado";
            this.elMesPasadoToolStripMenuItem.Click += new System.EventHandler(this.estasemanaToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(239, 6);
            // 
            // moverSemanaAtrásToolStripMenuItem
            // 
            this.moverSemanaAtrásToolStripMenuItem.Name = "moverSemanaAtrásToolStripMenuItem";
            this.moverSemanaAtrásToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.moverSemanaAtrásToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.moverSemanaAtrásToolStripMenuItem.Text = "Mover una semana atrás";
            this.moverSemanaAtrásToolStripMenuItem.Click += new System.EventHandler(this.moverSemanaAtrásToolStripMenuItem_Click);
            // 
            // moverUnaSemanaAdelanteToolStripMenuItem
            // 
            this.moverUnaSemanaAdelanteToolStripMenuItem.Name = "moverUnaSemanaAdelanteToolStripMenuItem";
            this.moverUnaSemanaAdelanteToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.moverUnaSemanaAdelanteToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.moverUnaSemanaAdelanteToolStripMenuItem.Text = "Mover una semana adelante";
            this.moverUnaSemanaAdelanteToolStripMenuItem.Click += new System.EventHandler(this.moverUnaSemanaAdelanteToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(239, 6);
            // 
            // otroRangoDeFechasToolStripMenuItem
            // 
            this.otroRangoDeFechasToolStripMenuItem.Name = "otroRangoDeFechasToolStripMenuItem";
            this.otroRangoDeFechasToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F10;
            this.otroRangoDeFechasToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.otroRangoDeFechasToolStripMenuItem.Tag = "0";
            this.otroRangoDeFechasToolStripMenuItem.Text = "Otro &rango de fechas...";
            this.otroRangoDeFechasToolStripMenuItem.Click += new System.EventHandler(this.estasemanaToolStripMenuItem_Click);
            // 
            // btnAtrasUnaSemana
            // 
            this.btnAtrasUnaSemana.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAtrasUnaSemana.Image = ((System.Drawing.Image)(resources.GetObject("btnAtrasUnaSemana.Image")));
            this.btnAtrasUnaSemana.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAtrasUnaSemana.Name = "btnAtrasUnaSemana";
            this.btnAtrasUnaSemana.Size = new System.Drawing.Size(28, 28);
            this.btnAtrasUnaSemana.Text = "Atras una semana (F7)";
            this.btnAtrasUnaSemana.Click += new System.EventHandler(this.moverSemanaAtrásToolStripMenuItem_Click);
            // 
            // btnAdelanteUnaSemana
            // 
            this.btnAdelanteUnaSemana.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAdelanteUnaSemana.Image = ((System.Drawing.Image)(resources.GetObject("btnAdelanteUnaSemana.Image")));
            this.btnAdelanteUnaSemana.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdelanteUnaSemana.Name = "btnAdelanteUnaSemana";
            this.btnAdelanteUnaSemana.Size = new System.Drawing.Size(28, 28);
            this.btnAdelanteUnaSemana.Text = "Adelante una semana (F8)";
            this.btnAdelanteUnaSemana.Click += new System.EventHandler(this.moverUnaSemanaAdelanteToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 31);
            // 
            // btnActualizar
            // 
            this.btnActualizar.Image = ((System.Drawing.Image)(resources.GetObject("btnActualizar.Image")));
            this.btnActualizar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnActualizar.Name = "btnActualizar";
            this.btnActualizar.Size = new System.Drawing.Size(87, 28);
            this.btnActualizar.Text = "Actualizar";
            this.btnActualizar.ToolTipText = "Actualizar (F5)";
            this.btnActualizar.Click += new System.EventHandler(this.btnActualizar_Click);
            // 
            // btnVistaPrevia
            // 
            this.btnVistaPrevia.Image = ((System.Drawing.Image)(resources.GetObject("btnVistaPrevia.Image")));
            this.btnVistaPrevia.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnVistaPrevia.Name = "btnVistaPrevia";
            this.btnVistaPrevia.Size = new System.Drawing.Size(95, 28);
            this.btnVistaPrevia.Text = "Vista previa";
            this.btnVistaPrevia.Click += new System.EventHandler(this.btnVistaPrevia_Click);
            // 
            // btnReporte
            // 
            this.btnReporte.Image = ((System.Drawing.Image)(resources.GetObject("btnReporte.Image")));
            this.btnReporte.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReporte.Name = "btnReporte";
            this.btnReporte.Size = new System.Drawing.Size(81, 28);
            this.btnReporte.Text = "Imprimir";
            this.btnReporte.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(28, 28);
            this.toolStripButton1.Text = "Guardar como archivo de texto separado por tabulaciones  (abrir en Excel)";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click_1);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Controls.Add(this.label6);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.pictureBox1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 312);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(676, 50);
            this.panel3.TabIndex = 48;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Enabled = false;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Location = new System.Drawing.Point(152, 32);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(365, 12);
            this.label6.TabIndex = 49;
            this.label6.Text = "Lenel, OnGuard y sus logotipos son marcas registradas de Lenel y UTC Fire and Sec" +
                "urity";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Enabled = false;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(151, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(220, 13);
            this.label4.TabIndex = 47;
            this.label4.Text = "Versión 3.1 | Para OnGuard 6.4.x, 6.5.x, 6.6.x";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Enabled = false;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Location = new System.Drawing.Point(151, 6);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(405, 13);
            this.label5.TabIndex = 48;
            this.label5.Text = "Portal de puntualidad y asistencia para Lenel OnGuard, por www.northwind-labs.example";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(146, 50);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 22;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click_1);
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
            // 
            // printDialog1
            // 
            this.printDialog1.Document = this.printDocument1;
            this.printDialog1.UseEXDialog = true;
            // 
            // pageSetupDialog1
            // 
            this.pageSetupDialog1.Document = this.printDocument1;
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // printDocument2
            // 
            this.printDocument2.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument2_PrintPage);
            this.printDocument2.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument2_BeginPrint);
            // 
            // saveFileDialog2
            // 
            this.saveFileDialog2.DefaultExt = "txt";
            this.saveFileDialog2.FileName = "*.txt";
            this.saveFileDialog2.Filter = "Archivos de texto *.txt | *.txt | Todos los archivos  | *.*";
            this.saveFileDialog2.Title = "Guardar archivo de texto";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblEstado,
            this.progressbar1,
            this.lblCancelar});
            this.statusStrip1.Location = new System.Drawing.Point(0, 362);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(676, 22);
            this.statusStrip1.TabIndex = 49;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblEstado
            // 
            this.lblEstado.Name = "lblEstado";
            this.lblEstado.Size = new System.Drawing.Size(25, 17);
            this.lblEstado.Text = "Ok.";
            // 
            // progressbar1
            // 
            this.progressbar1.Name = "progressbar1";
            this.progressbar1.Size = new System.Drawing.Size(100, 16);
            // 
            // lblCancelar
            // 
            this.lblCancelar.IsLink = true;
            this.lblCancelar.LinkColor = System.Drawing.SystemColors.HotTrack;
            this.lblCancelar.Name = "lblCancelar";
            this.lblCancelar.Size = new System.Drawing.Size(53, 17);
            this.lblCancelar.Text = "Cancelar";
            this.lblCancelar.ToolTipText = "Cancelar proceso";
            this.lblCancelar.Visible = false;
            this.lblCancelar.Click += new System.EventHandler(this.lblCancelar_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(676, 384);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "OG Asistencia v3.1 (por Northwind Labs)";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.tabControl1.ResumeLayout(false);
            this.tabHorasTrabajadas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgResumen2)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.tabPorEmpleado.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgviewPeriodo)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabResumen1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.tabConcentrado.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvConcentrado)).EndInit();
            this.tabMensajes.ResumeLayout(false);
            this.tabMensajes.PerformLayout();
            this.tabSQL.ResumeLayout(false);
            this.tabSQL.PerformLayout();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSQL)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ComboBox comboPersonal;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkLimpiarPrimero;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabResumen1;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.TabPage tabPorEmpleado;
        private System.Windows.Forms.DataGridView dgviewPeriodo;
        private System.Windows.Forms.TabPage tabConcentrado;
        private System.Windows.Forms.DataGridView dgvConcentrado;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.TabPage tabMensajes;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtFecha2;
        private System.Windows.Forms.DateTimePicker dtFecha1;
        private System.DateTime FECHA_INICIAL = DateTime.Today;
        private System.DateTime FECHA_FINAL = DateTime.Today;
        private IxtaTro.FormLogin1 frmLogin = new FormLogin1();
        private IxtaTro.FormOpcionesGenerales frmOpciones = new FormOpcionesGenerales();
        private TabPage tabSQL;
        private DataGridView dgSQL;
        private Button btnEjecutarSQL;
        private TextBox txtSQL;
        private ToolStrip toolStrip1;
        private ToolStripButton btnReporte;
        private ToolStripSeparator toolStripSeparator1;
        private Panel panel3;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private PrintDialog printDialog1;
        private PageSetupDialog pageSetupDialog1;
        private ToolStripDropDownButton btnFechasLista;
        private ToolStripMenuItem estasemanaToolStripMenuItem;
        private ToolStripMenuItem estemesToolStripMenuItem;
        private ToolStripMenuItem elMesPasadoToolStripMenuItem;
        private ToolStripMenuItem laSemanapasadaToolStripMenuItem;
        private ToolStripMenuItem otroRangoDeFechasToolStripMenuItem;
        private TabPage tabHorasTrabajadas;
        private DataGridView dgResumen2;
        private ToolStripButton btnActualizar;
        private PrintPreviewDialog printPreviewDialog1;
        private ToolStripButton btnVistaPrevia;
        private System.Drawing.Printing.PrintDocument printDocument2;
        private ToolStripDropDownButton btnArchivo;
        private ToolStripMenuItem salirToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem configurarConexiónDeRedToolStripMenuItem;
        private ToolStripMenuItem configurarlectorasToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem avanzadoToolStripMenuItem;
        private ToolStripMenuItem verMensajesToolStripMenuItem;
        private ToolStripMenuItem actualizarToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem moverSemanaAtrásToolStripMenuItem;
        private ToolStripMenuItem moverUnaSemanaAdelanteToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripButton btnAtrasUnaSemana;
        private ToolStripButton btnAdelanteUnaSemana;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripButton1;
        private SaveFileDialog saveFileDialog2;
        private ToolStripMenuItem guardarEnFormatoDeTextoparaAbrirConExcelToolStripMenuItem;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem verDetallesDeAsistenciaDeEstaPersonaToolStripMenuItem;
        private ToolStripMenuItem imprimirReporteToolStripMenuItem;
        private ToolStripMenuItem eliminarRenglonesDelReporteToolStripMenuItem;
        private ToolStripMenuItem actualizarReporteToolStripMenuItem;
        private ToolStripMenuItem eliminarEstaColumnaToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem guardarReportesDetalladosToolStripMenuItem;
        private FolderBrowserDialog folderBrowserDialog1;
        private TextBox txtConfiguracion;
        private Label label5;
        private Panel panel4;
        private Panel panel5;
        private Button button2;
        private Label label4;
        private PictureBox pictureBox1;
        private ToolStripMenuItem guardarArchivosDeTextoParaTodosLosEmpleadosToolStripMenuItem;
        private Panel panel6;
        private Panel panel7;
        private Label label6;
        private BackgroundWorker backgroundWorker1;
        private const int rangoOtro = 0;
        private const int rangoEstaSemana = 1;
        private const int rangoSemanaPasada = 2;
        private const int rangoEsteMes = 3;
        private const int rangoMesPasado = 4;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lblEstado;
        private ToolStripProgressBar progressbar1;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripStatusLabel lblCancelar;
    }
}

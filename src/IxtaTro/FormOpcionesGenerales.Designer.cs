namespace IxtaTro
{
    partial class FormOpcionesGenerales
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
            this.label1 = new System.Windows.Forms.Label();
            this.listLectoras = new System.Windows.Forms.ListBox();
            this.btnAgregarEntrada = new System.Windows.Forms.Button();
            this.btnQuitarEntrada = new System.Windows.Forms.Button();
            this.btnAgregarSalida = new System.Windows.Forms.Button();
            this.btnQuitarSalida = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.listLectorasEntrada = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.listLectorasSalida = new System.Windows.Forms.ListBox();
            this.chkUsarUnaSolaLectora = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboLectoraEntrada = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboLectoraSalida = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboDivision = new System.Windows.Forms.ComboBox();
            this.btnNingunaDivision = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.comboDepartamento = new System.Windows.Forms.ComboBox();
            this.btnNingunDepartamento = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.comboLocation = new System.Windows.Forms.ComboBox();
            this.btnNingunaUbicacion = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBuilding = new System.Windows.Forms.ComboBox();
            this.btnNingunEdificio = new System.Windows.Forms.Button();
            this.chkFiltrarSSNO = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.numPares = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.chkNomArchTitulo = new System.Windows.Forms.CheckBox();
            this.chkNomArchDepartamento = new System.Windows.Forms.CheckBox();
            this.chkNomArchDivision = new System.Windows.Forms.CheckBox();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numPares)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Text = "Lectoras disponibles:";
            this.label1.TabIndex = 0;
            // 
            // listLectoras
            // 
            this.listLectoras.FormattingEnabled = true;
            this.listLectoras.Location = new System.Drawing.Point(12, 25);
            this.listLectoras.Name = "listLectoras";
            this.listLectoras.Size = new System.Drawing.Size(200, 160);
            this.listLectoras.TabIndex = 1;
            // 
            // btnAgregarEntrada
            // 
            this.btnAgregarEntrada.Location = new System.Drawing.Point(222, 45);
            this.btnAgregarEntrada.Name = "btnAgregarEntrada";
            this.btnAgregarEntrada.Size = new System.Drawing.Size(90, 23);
            this.btnAgregarEntrada.Text = "Entrada >>";
            this.btnAgregarEntrada.UseVisualStyleBackColor = true;
            this.btnAgregarEntrada.TabIndex = 2;
            this.btnAgregarEntrada.Click += new System.EventHandler(this.btnAgregarEntrada_Click);
            // 
            // btnQuitarEntrada
            // 
            this.btnQuitarEntrada.Location = new System.Drawing.Point(222, 74);
            this.btnQuitarEntrada.Name = "btnQuitarEntrada";
            this.btnQuitarEntrada.Size = new System.Drawing.Size(90, 23);
            this.btnQuitarEntrada.Text = "<<";
            this.btnQuitarEntrada.UseVisualStyleBackColor = true;
            this.btnQuitarEntrada.TabIndex = 3;
            this.btnQuitarEntrada.Click += new System.EventHandler(this.btnQuitarEntrada_Click);
            // 
            // btnAgregarSalida
            // 
            this.btnAgregarSalida.Location = new System.Drawing.Point(222, 125);
            this.btnAgregarSalida.Name = "btnAgregarSalida";
            this.btnAgregarSalida.Size = new System.Drawing.Size(90, 23);
            this.btnAgregarSalida.Text = "Salida >>";
            this.btnAgregarSalida.UseVisualStyleBackColor = true;
            this.btnAgregarSalida.TabIndex = 4;
            this.btnAgregarSalida.Click += new System.EventHandler(this.btnAgregarSalida_Click);
            // 
            // btnQuitarSalida
            // 
            this.btnQuitarSalida.Location = new System.Drawing.Point(222, 154);
            this.btnQuitarSalida.Name = "btnQuitarSalida";
            this.btnQuitarSalida.Size = new System.Drawing.Size(90, 23);
            this.btnQuitarSalida.Text = "<<";
            this.btnQuitarSalida.UseVisualStyleBackColor = true;
            this.btnQuitarSalida.TabIndex = 5;
            this.btnQuitarSalida.Click += new System.EventHandler(this.btnQuitarSalida_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(322, 9);
            this.label2.Name = "label2";
            this.label2.Text = "Lectoras de entrada:";
            this.label2.TabIndex = 6;
            // 
            // listLectorasEntrada
            // 
            this.listLectorasEntrada.FormattingEnabled = true;
            this.listLectorasEntrada.Location = new System.Drawing.Point(322, 25);
            this.listLectorasEntrada.Name = "listLectorasEntrada";
            this.listLectorasEntrada.Size = new System.Drawing.Size(200, 69);
            this.listLectorasEntrada.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(322, 100);
            this.label3.Name = "label3";
            this.label3.Text = "Lectoras de salida:";
            this.label3.TabIndex = 8;
            // 
            // listLectorasSalida
            // 
            this.listLectorasSalida.FormattingEnabled = true;
            this.listLectorasSalida.Location = new System.Drawing.Point(322, 116);
            this.listLectorasSalida.Name = "listLectorasSalida";
            this.listLectorasSalida.Size = new System.Drawing.Size(200, 69);
            this.listLectorasSalida.TabIndex = 9;
            // 
            // chkUsarUnaSolaLectora
            // 
            this.chkUsarUnaSolaLectora.AutoSize = true;
            this.chkUsarUnaSolaLectora.Location = new System.Drawing.Point(12, 196);
            this.chkUsarUnaSolaLectora.Name = "chkUsarUnaSolaLectora";
            this.chkUsarUnaSolaLectora.Text = "Usar una sola lectora (entrada y salida por par)";
            this.chkUsarUnaSolaLectora.UseVisualStyleBackColor = true;
            this.chkUsarUnaSolaLectora.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 222);
            this.label4.Name = "label4";
            this.label4.Text = "Lectora de entrada:";
            this.label4.TabIndex = 11;
            // 
            // comboLectoraEntrada
            // 
            this.comboLectoraEntrada.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLectoraEntrada.FormattingEnabled = true;
            this.comboLectoraEntrada.Location = new System.Drawing.Point(130, 219);
            this.comboLectoraEntrada.Name = "comboLectoraEntrada";
            this.comboLectoraEntrada.Size = new System.Drawing.Size(200, 21);
            this.comboLectoraEntrada.TabIndex = 12;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 249);
            this.label5.Name = "label5";
            this.label5.Text = "Lectora de salida:";
            this.label5.TabIndex = 13;
            // 
            // comboLectoraSalida
            // 
            this.comboLectoraSalida.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLectoraSalida.FormattingEnabled = true;
            this.comboLectoraSalida.Location = new System.Drawing.Point(130, 246);
            this.comboLectoraSalida.Name = "comboLectoraSalida";
            this.comboLectoraSalida.Size = new System.Drawing.Size(200, 21);
            this.comboLectoraSalida.TabIndex = 14;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 288);
            this.label6.Name = "label6";
            this.label6.Text = "División:";
            this.label6.TabIndex = 15;
            // 
            // comboDivision
            // 
            this.comboDivision.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDivision.FormattingEnabled = true;
            this.comboDivision.Location = new System.Drawing.Point(130, 285);
            this.comboDivision.Name = "comboDivision";
            this.comboDivision.Size = new System.Drawing.Size(200, 21);
            this.comboDivision.TabIndex = 16;
            // 
            // btnNingunaDivision
            // 
            this.btnNingunaDivision.Tag = this.comboDivision;
            this.btnNingunaDivision.Location = new System.Drawing.Point(336, 284);
            this.btnNingunaDivision.Name = "btnNingunaDivision";
            this.btnNingunaDivision.Size = new System.Drawing.Size(75, 23);
            this.btnNingunaDivision.Text = "Ninguno";
            this.btnNingunaDivision.UseVisualStyleBackColor = true;
            this.btnNingunaDivision.TabIndex = 17;
            this.btnNingunaDivision.Click += new System.EventHandler(this.btnNinguno_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 315);
            this.label7.Name = "label7";
            this.label7.Text = "Departamento:";
            this.label7.TabIndex = 18;
            // 
            // comboDepartamento
            // 
            this.comboDepartamento.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDepartamento.FormattingEnabled = true;
            this.comboDepartamento.Location = new System.Drawing.Point(130, 312);
            this.comboDepartamento.Name = "comboDepartamento";
            this.comboDepartamento.Size = new System.Drawing.Size(200, 21);
            this.comboDepartamento.TabIndex = 19;
            // 
            // btnNingunDepartamento
            // 
            this.btnNingunDepartamento.Tag = this.comboDepartamento;
            this.btnNingunDepartamento.Location = new System.Drawing.Point(336, 311);
            this.btnNingunDepartamento.Name = "btnNingunDepartamento";
            this.btnNingunDepartamento.Size = new System.Drawing.Size(75, 23);
            this.btnNingunDepartamento.Text = "Ninguno";
            this.btnNingunDepartamento.UseVisualStyleBackColor = true;
            this.btnNingunDepartamento.TabIndex = 20;
            this.btnNingunDepartamento.Click += new System.EventHandler(this.btnNinguno_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 342);
            this.label8.Name = "label8";
            this.label8.Text = "Ubicación:";
            this.label8.TabIndex = 21;
            // 
            // comboLocation
            // 
            this.comboLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLocation.FormattingEnabled = true;
            this.comboLocation.Location = new System.Drawing.Point(130, 339);
            this.comboLocation.Name = "comboLocation";
            this.comboLocation.Size = new System.Drawing.Size(200, 21);
            this.comboLocation.TabIndex = 22;
            // 
            // btnNingunaUbicacion
            // 
            this.btnNingunaUbicacion.Tag = this.comboLocation;
            this.btnNingunaUbicacion.Location = new System.Drawing.Point(336, 338);
            this.btnNingunaUbicacion.Name = "btnNingunaUbicacion";
            this.btnNingunaUbicacion.Size = new System.Drawing.Size(75, 23);
            this.btnNingunaUbicacion.Text = "Ninguno";
            this.btnNingunaUbicacion.UseVisualStyleBackColor = true;
            this.btnNingunaUbicacion.TabIndex = 23;
            this.btnNingunaUbicacion.Click += new System.EventHandler(this.btnNinguno_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 369);
            this.label9.Name = "label9";
            this.label9.Text = "Edificio:";
            this.label9.TabIndex = 24;
            // 
            // comboBuilding
            // 
            this.comboBuilding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBuilding.FormattingEnabled = true;
            this.comboBuilding.Location = new System.Drawing.Point(130, 366);
            this.comboBuilding.Name = "comboBuilding";
            this.comboBuilding.Size = new System.Drawing.Size(200, 21);
            this.comboBuilding.TabIndex = 25;
            // 
            // btnNingunEdificio
            // 
            this.btnNingunEdificio.Tag = this.comboBuilding;
            this.btnNingunEdificio.Location = new System.Drawing.Point(336, 365);
            this.btnNingunEdificio.Name = "btnNingunEdificio";
            this.btnNingunEdificio.Size = new System.Drawing.Size(75, 23);
            this.btnNingunEdificio.Text = "Ninguno";
            this.btnNingunEdificio.UseVisualStyleBackColor = true;
            this.btnNingunEdificio.TabIndex = 26;
            this.btnNingunEdificio.Click += new System.EventHandler(this.btnNinguno_Click);
            // 
            // chkFiltrarSSNO
            // 
            this.chkFiltrarSSNO.AutoSize = true;
            this.chkFiltrarSSNO.Location = new System.Drawing.Point(12, 397);
            this.chkFiltrarSSNO.Name = "chkFiltrarSSNO";
            this.chkFiltrarSSNO.Text = "Excluir personas sin clave (núm. de empleado)";
            this.chkFiltrarSSNO.UseVisualStyleBackColor = true;
            this.chkFiltrarSSNO.TabIndex = 27;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 425);
            this.label10.Name = "label10";
            this.label10.Text = "Pares por archivo de texto:";
            this.label10.TabIndex = 28;
            // 
            // numPares
            // 
            this.numPares.Location = new System.Drawing.Point(160, 423);
            this.numPares.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.numPares.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPares.Name = "numPares";
            this.numPares.Size = new System.Drawing.Size(50, 20);
            this.numPares.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numPares.TabIndex = 29;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 450);
            this.label11.Name = "label11";
            this.label11.Text = "En el nombre de los archivos:";
            this.label11.TabIndex = 30;
            // 
            // chkNomArchTitulo
            // 
            this.chkNomArchTitulo.AutoSize = true;
            this.chkNomArchTitulo.Location = new System.Drawing.Point(170, 449);
            this.chkNomArchTitulo.Name = "chkNomArchTitulo";
            this.chkNomArchTitulo.Text = "Título";
            this.chkNomArchTitulo.UseVisualStyleBackColor = true;
            this.chkNomArchTitulo.TabIndex = 31;
            // 
            // chkNomArchDepartamento
            // 
            this.chkNomArchDepartamento.AutoSize = true;
            this.chkNomArchDepartamento.Location = new System.Drawing.Point(240, 449);
            this.chkNomArchDepartamento.Name = "chkNomArchDepartamento";
            this.chkNomArchDepartamento.Text = "Departamento";
            this.chkNomArchDepartamento.UseVisualStyleBackColor = true;
            this.chkNomArchDepartamento.TabIndex = 32;
            // 
            // chkNomArchDivision
            // 
            this.chkNomArchDivision.AutoSize = true;
            this.chkNomArchDivision.Location = new System.Drawing.Point(350, 449);
            this.chkNomArchDivision.Name = "chkNomArchDivision";
            this.chkNomArchDivision.Text = "División";
            this.chkNomArchDivision.UseVisualStyleBackColor = true;
            this.chkNomArchDivision.TabIndex = 33;
            // 
            // btnAceptar
            // 
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAceptar.Location = new System.Drawing.Point(366, 483);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(75, 23);
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.TabIndex = 34;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(447, 483);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(75, 23);
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.TabIndex = 35;
            // 
            // FormOpcionesGenerales
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(534, 518);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listLectoras);
            this.Controls.Add(this.btnAgregarEntrada);
            this.Controls.Add(this.btnQuitarEntrada);
            this.Controls.Add(this.btnAgregarSalida);
            this.Controls.Add(this.btnQuitarSalida);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.listLectorasEntrada);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.listLectorasSalida);
            this.Controls.Add(this.chkUsarUnaSolaLectora);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.comboLectoraEntrada);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.comboLectoraSalida);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.comboDivision);
            this.Controls.Add(this.btnNingunaDivision);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.comboDepartamento);
            this.Controls.Add(this.btnNingunDepartamento);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.comboLocation);
            this.Controls.Add(this.btnNingunaUbicacion);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.comboBuilding);
            this.Controls.Add(this.btnNingunEdificio);
            this.Controls.Add(this.chkFiltrarSSNO);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.numPares);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.chkNomArchTitulo);
            this.Controls.Add(this.chkNomArchDepartamento);
            this.Controls.Add(this.chkNomArchDivision);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOpcionesGenerales";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configurar lectoras y opciones generales";
            this.VisibleChanged += new System.EventHandler(this.FormOpcionesGenerales_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.numPares)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.ListBox listLectoras;
        private System.Windows.Forms.Button btnAgregarEntrada;
        private System.Windows.Forms.Button btnQuitarEntrada;
        private System.Windows.Forms.Button btnAgregarSalida;
        private System.Windows.Forms.Button btnQuitarSalida;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.ListBox listLectorasEntrada;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.ListBox listLectorasSalida;
        public System.Windows.Forms.CheckBox chkUsarUnaSolaLectora;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.ComboBox comboLectoraEntrada;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.ComboBox comboLectoraSalida;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.ComboBox comboDivision;
        private System.Windows.Forms.Button btnNingunaDivision;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.ComboBox comboDepartamento;
        private System.Windows.Forms.Button btnNingunDepartamento;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.ComboBox comboLocation;
        private System.Windows.Forms.Button btnNingunaUbicacion;
        private System.Windows.Forms.Label label9;
        public System.Windows.Forms.ComboBox comboBuilding;
        private System.Windows.Forms.Button btnNingunEdificio;
        private System.Windows.Forms.CheckBox chkFiltrarSSNO;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown numPares;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox chkNomArchTitulo;
        private System.Windows.Forms.CheckBox chkNomArchDepartamento;
        private System.Windows.Forms.CheckBox chkNomArchDivision;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.Button btnCancelar;
    }
}

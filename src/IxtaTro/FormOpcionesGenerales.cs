/*
 * Shows the saved options in the dialog's checkboxes, numeric field and four filter combos each
 * time it becomes visible. It lets the user move reader items between the available list and the
 * entry and exit lists, and writes the controls back into Properties.Settings.Default when Aceptar
 * is clicked. Combos are matched to settings by the id of their CListElement items, and -1 stands
 * for no selection in both directions. Loading only selects among items already in the combos, so
 * they must be filled before the dialog is shown.
 */
using System;
using System.Windows.Forms;

namespace IxtaTro
{
    /// <summary>
    /// Configuración de lectoras de entrada y salida, filtros de personal y opciones de los archivos de texto.
    /// Form1 llena las listas y los combos; este diálogo sólo mueve lectoras y guarda las opciones.
    /// </summary>
    public partial class FormOpcionesGenerales : Form
    {
        public FormOpcionesGenerales()
        {
            InitializeComponent();
            // Loading here and again on VisibleChanged means a reused dialog shows the current
            // settings, and edits left from an earlier showing that was not accepted are
            // discarded.
            CargarOpciones();
        }

        private void FormOpcionesGenerales_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged also fires when the dialog hides, so the check limits reloading to
            // when it is shown.
            if (Visible) CargarOpciones();
        }

        /// <summary>
        /// Muestra las opciones guardadas en la configuración.
        /// </summary>
        private void CargarOpciones()
        {
            chkUsarUnaSolaLectora.Checked = Properties.Settings.Default.unalectora;
            chkFiltrarSSNO.Checked = Properties.Settings.Default.filtrar_ssno_vacios;
            // NumericUpDown.Value throws outside Minimum..Maximum, so the saved value is clamped
            // first; for example, a saved 0 with Minimum 1 shows 1.
            numPares.Value = Math.Max(numPares.Minimum, Math.Min(numPares.Maximum, Properties.Settings.Default.numpares));
            chkNomArchTitulo.Checked = Properties.Settings.Default.nomarchtitulo;
            chkNomArchDepartamento.Checked = Properties.Settings.Default.nomarchdepartamento;
            chkNomArchDivision.Checked = Properties.Settings.Default.nomarchdivision;

            // Selection goes by id rather than by position, so a saved filter still finds its item
            // if the combo's items come in another order.
            SeleccionarId(comboDivision, Properties.Settings.Default.id_division);
            SeleccionarId(comboDepartamento, Properties.Settings.Default.id_dept);
            SeleccionarId(comboLocation, Properties.Settings.Default.id_location);
            SeleccionarId(comboBuilding, Properties.Settings.Default.id_building);
        }

        private static void SeleccionarId(ComboBox combo, int id)
        {
            // Clearing first leaves the combo with no selection when no item has the id, as for -1
            // or an id no longer in the list.
            combo.SelectedIndex = -1;
            for (int i = 0; i < combo.Items.Count; i++)
            {
                // The first item with a matching id is selected and the search stops there.
                if ((combo.Items[i] as CListElement).id == id)
                {
                    combo.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// -1 significa sin filtro.
        /// </summary>
        private static int IdSeleccionado(ComboBox combo)
        {
            if (combo.SelectedIndex < 0)
                return -1;
            return (combo.SelectedItem as CListElement).id;
        }

        private static void Mover(ListBox origen, ListBox destino)
        {
            // Only the selected item moves, and the same object goes to the other list; with
            // nothing selected the click does nothing.
            object lectora = origen.SelectedItem;
            if (lectora == null) return;
            origen.Items.Remove(lectora);
            destino.Items.Add(lectora);
        }

        private void btnAgregarEntrada_Click(object sender, EventArgs e)
        {
            Mover(listLectoras, listLectorasEntrada);
        }

        private void btnQuitarEntrada_Click(object sender, EventArgs e)
        {
            Mover(listLectorasEntrada, listLectoras);
        }

        private void btnAgregarSalida_Click(object sender, EventArgs e)
        {
            Mover(listLectoras, listLectorasSalida);
        }

        private void btnQuitarSalida_Click(object sender, EventArgs e)
        {
            Mover(listLectorasSalida, listLectoras);
        }

        /// <summary>
        /// El Tag de cada botón "Ninguno" es el combo que deja sin filtro.
        /// </summary>
        private void btnNinguno_Click(object sender, EventArgs e)
        {
            ((sender as Button).Tag as ComboBox).SelectedIndex = -1;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.unalectora = chkUsarUnaSolaLectora.Checked;
            Properties.Settings.Default.filtrar_ssno_vacios = chkFiltrarSSNO.Checked;
            // numpares is written straight from the control's decimal Value, which is already
            // inside the control's range.
            Properties.Settings.Default.numpares = numPares.Value;
            Properties.Settings.Default.nomarchtitulo = chkNomArchTitulo.Checked;
            Properties.Settings.Default.nomarchdepartamento = chkNomArchDepartamento.Checked;
            Properties.Settings.Default.nomarchdivision = chkNomArchDivision.Checked;

            // A combo with no selection saves -1, which SeleccionarId turns back into no selection
            // on the next load.
            Properties.Settings.Default.id_division = IdSeleccionado(comboDivision);
            Properties.Settings.Default.id_dept = IdSeleccionado(comboDepartamento);
            Properties.Settings.Default.id_location = IdSeleccionado(comboLocation);
            Properties.Settings.Default.id_building = IdSeleccionado(comboBuilding);
        }
    }
}

using System;
using System.Collections.Generic;

namespace IxtaTro
{
    /// <summary>
    /// Argumento de FiltrarEventos_ListaEntradaSalida_Background: rango de fechas y lectoras de entrada y salida.
    /// </summary>
    class CArgumentoFiltro
    {
        public DateTime HoraIni;
        public DateTime HoraFin;
        public List<CReader> lectoras_entrada;
        public List<CReader> lectoras_salida;
    }
}

using System;
using System.Collections.Generic;

namespace IxtaTro
{
    class CTimePair
    {
        DateTime vDay;
        DateTime vEntry;
        DateTime vExit;
        bool vExitOK = false;

        /// <summary>
        /// Crea un par de tiempos vacíos
        /// </summary>
        public CTimePair()
        {
            // This fixed date marks an empty pair; entry and exit equal it, so the span is zero.
            vDay = new DateTime(2000, 1, 1);
            vEntry = this.Day;
            vExit = this.Day;
            vExitOK = false;
        }

        /// <summary>
        /// Crea un par de tiempos a partir del día y hora de  entrada. El día se obtiene de entry.Date
        /// </summary>
        /// <param name="entry"></param>
        public CTimePair(DateTime entry)
        {
            vDay = entry.Date;
            vEntry = entry;
            // An open pair keeps exit equal to entry, so TSpan, TotalHours and TotalMinutes are 0
            // until an exit is set.
            vExit = entry;
            vExitOK = false;
        }

        /// <summary>
        /// Crea un par de tiempos a partir del día y hora de entrada y de salida. El día se obtiene de entry.Date
        /// </summary>
        /// <param name="entry">Fecha y hora de entrada</param>
        /// <param name="exit">Fecha y hora de salida . Debe ser mayor o igual a entry </param>
        public CTimePair(DateTime entry, DateTime exit)
        {
            // The exit is clamped to the entry, so the span is never negative. An inverted input
            // gives a zero span instead of an exception.
            if (entry > exit) exit = entry;
            vDay = entry.Date;
            vEntry = entry;
            vExit = exit;
            vExitOK = true;
        }

        /// <summary>
        /// Día del par de tiempos. Al establecer una nueva fecha, sólo la parte de la fecha se considera.
        /// </summary>
        public DateTime Day
        {
            get { return vDay; }
            set { vDay = value.Date; }
        }

        /// <summary>
        /// Fecha y hora de entrada. 
        /// </summary>
        public DateTime Entry
        {
            get { return vEntry; }
            // Changing the entry also moves Day. If the old exit is now earlier, the exit is
            // pulled up to the entry and the pair becomes open again.
            set {
                vEntry = value;
                this.vDay = value.Date;
                if (vExit < vEntry)
                {
                    vExit = vEntry;
                    vExitOK = false;
                }
            }
        }
        /// <summary>
        /// Fecha y hora de salida. 
        /// </summary>
        public DateTime Exit
        {
            get {
                if (vExitOK)
                {
                    return vExit;
                }
                else
                {
                    return vExit;
                }
            }
            set {
                // An exit equal to the entry is allowed and gives a zero span.
                if (value >= vEntry)
                {
                    vExit = value;
                    vExitOK = true;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Fecha fuera de rango");
                }
            }
        }
        /// <summary>
        /// Lapso entre entrada y salida.
        /// </summary>
        public TimeSpan TSpan
        {
            get { return vExit - vEntry; }
        }
        /// <summary>
        /// Minutos totales en el lapso
        /// </summary>
        public double TotalMinutes
        {
            get { return this.TSpan.TotalMinutes; }
        }
        /// <summary>
        /// Horas totales en el lapso
        /// </summary>
        public double TotalHours
        {
            get { return this.TSpan.TotalHours; }
        }
        /// <summary>
        /// Verdadero si la salida fue establecida.
        /// </summary>
        public bool ExitOk
        {
            get { return vExitOK; }
        }

        /// <summary>
        /// Verdadero si un momento en el tiempo está dentro de entrada y salida. Siempre será verdadero si no hay una salida registrada
        /// </summary>
        /// <param name="dt">Fecha y hora a verificar</param>
        /// <returns></returns>
        public bool IsIn(DateTime dt)
        {
            // An open pair has no upper bound, so every instant counts as inside it.
            if ( ExitOk)
            {
                return (dt >= vEntry && dt <= vExit);
            }
            else {
                return true;
            }
        }
    }
    class CEvent
    {
        public enum TipoEventoAcceso { accesoEntrada = 0, accesoSalida = 1 };
        TipoEventoAcceso eventtype;
        DateTime event_time;

        public CEvent(TipoEventoAcceso _eventtype, DateTime _eventtime)
        {
            eventtype = _eventtype;
            event_time = _eventtime;
        }

        public int EventTypeInt
        {
            get
            {
                // The values match the enum: 0 for an entry, 1 for an exit.
                return (int)  eventtype;
            }
        }

        public TipoEventoAcceso EventType
        {
            get { return eventtype; }
        }
        public string EventTypeString
        {
            get
            {
                switch (eventtype)
                {
                    case TipoEventoAcceso.accesoEntrada: return "Entrada";
                    case TipoEventoAcceso.accesoSalida: return "Salida";
                    default: return "(Desconocido)";
                }
            }
        }
        public DateTime EventTime
        {
            get { return event_time; }
        }
    }
    /// <summary>
    /// Maneja un día
    /// </summary>
    class CDay
    {
        DateTime fecha;

        public List<DateTime> TimeList;
        
        public List<CTimePair> TimePairList;
        public List<CEvent> EventList;

        public CDay(DateTime d)
        {
            fecha = d.Date;
            TimeList = new List<DateTime>();   
            TimePairList = new List<CTimePair>();
            EventList = new List<CEvent>();
        }
        public void Clear()
        {
            TimeList.Clear();
            TimePairList.Clear();
            EventList.Clear();
        }
        public void AddDateTime(DateTime dt)
        {
            // Only the date part is compared, so any time of day on fecha is accepted.
            if (dt.Date == fecha.Date)
            {
                TimeList.Add(dt);
            }
            else throw new ArgumentOutOfRangeException("dt","Fecha fuera de rango");
        }

        /// <summary>
        /// Agrega una entrada a la lista 
        /// </summary>
        /// <param name="dt">Fecha y hora de entrada</param>
        /// <returns>verdadero: ok, falso: no se agregó</returns>
        public bool AddEntry(DateTime dt)
        {
            // Agregar a la lista de tiempos
            this.AddDateTime(dt);
            //La agrega a la lista
            EventList.Add(new CEvent(CEvent.TipoEventoAcceso.accesoEntrada, dt));
            if ( TimePairList.Count == 0)
            {
                // Agrega un par nuevo a la lista
                TimePairList.Add(new CTimePair(dt));
                return true;
            }
            else {
                // Checa si el último ya fue terminado
                if ( TimePairList[TimePairList.Count - 1].ExitOk)
                {
                    // Agrega uno nuevo
                    TimePairList.Add(new CTimePair(dt));
                    return true;
                }
                else {
                    // While the last pair is still open, a second entry is rejected and the first
                    // entry time is kept. The swipe is still recorded in TimeList and EventList.
                    return false;
                }
            }

        }
        /// <summary>
        /// Agrega un tiempo de salida. No crea entradas nuevas, solo actualiza la vez pasada
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public bool AddExit(DateTime dt)
        {
            // La agrega a la lista de eventos
            EventList.Add(new CEvent(CEvent.TipoEventoAcceso.accesoSalida, dt));
            try
            {
                // Actualiza el último
                if (TimePairList.Count == 0)
                {
                    // No hay ninguno, no hace nada
                    return false;
                }
                else {
                    // When the last pair is already closed, a later exit replaces its exit and
                    // extends the pair. Several exits without a new entry therefore keep only the
                    // latest one.
                    if (TimePairList[TimePairList.Count - 1].ExitOk)
                    {
                        // El último ya tenía una salida.
                        // Copia la salida actual como la salida del último par
                        TimePairList[TimePairList.Count - 1].Exit = dt;
                        // AddDateTime throws if dt is on another date. This is caught below and
                        // turned into false, but by then the pair's Exit has already been set.
                        this.AddDateTime(dt);
                        return true;

                    }
                    else {
                        // Setting Exit throws ArgumentOutOfRangeException when dt is before the
                        // entry. The catch turns that into false, so the caller can try the
                        // previous day.
                        TimePairList[TimePairList.Count - 1].Exit = dt;
                        return true;
                    }
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                return false;
            }
            

        }
        public DateTime Date
        {
            get { return fecha; }
        }
        /// <summary>
        /// Regresa el último par, null si no existe
        /// </summary>
        public CTimePair LastPair
        {
            get
            {
                if (TimePairList.Count > 0)
                {
                    return TimePairList[TimePairList.Count - 1];
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Horas en el día.
        /// </summary>
        public double TotalHours
        {
            get
            {
                double h = 0;
                // Open pairs contribute 0 because their exit still equals their entry.
                for (int i = 0; i < TimePairList.Count; i++)
                {
                    if (h + TimePairList[i].TotalHours <= 24)
                    {
                        h += TimePairList[i].TotalHours;
                    }
                    else {
                        h += TimePairList[i].TotalHours;
                    }
                }
                return h;
            }
        }

    }
    /// <summary>
    /// Maneja un periodo : Conjunto de días
    /// </summary>
    class CPeriodo
    {
        DateTime fecha1, fecha2;
        public List<CDay> DayList;

        /// <summary>
        /// Crea un periodo a partir de dos fechas
        /// </summary>
        /// <param name="dt1">Fecha de inicio</param>
        /// <param name="dt2">Fecha final.</param>
        public CPeriodo(DateTime dt1, DateTime dt2)
        {
            
            this.fecha1 = dt1.Date;
            this.fecha2 = dt2.Date;
            DateTime aux = this.fecha1;
            // copia local de la fecha
            DayList = new List<CDay>();

            // Both ends are inclusive: from 1 to 3 of a month this gives three days. If dt2 is
            // before dt1, DayList is empty and every Add call records nothing.
            while (aux  <= this.fecha2 )
            {
                this.DayList.Add(new CDay(aux));
                aux = aux.AddDays(1);
            }
            
        }
        /// <summary>
        /// Crea un periodo a partir de la fecha actual
        /// </summary>
        public CPeriodo()
        {
            // DayList starts empty, so no swipe is recorded until Clear sets a range. CEmployee
            // does that through LimpiarListas.
            this.fecha1 = DateTime.Now.Date;
            this.fecha2 = this.fecha1;
            this.DayList = new List<CDay>();
        }
        /// <summary>
        /// Limpia todos los antiguos días y crea los nuevos
        /// </summary>
        /// <param name="dt1"></param>
        /// <param name="dt2"></param>
        public void Clear(DateTime dt1, DateTime dt2)
        {
            // Each day is emptied before the list is rebuilt, so a CDay reference held elsewhere
            // no longer keeps old data.
            for (int i = 0; i < DayList.Count; i++) this.DayList[i].Clear();
            this.fecha1 = dt1.Date;
            this.fecha2 = dt2.Date;
            DateTime aux = this.fecha1;

            this.DayList.Clear();
            while (aux <= this.fecha2)
            {
                this.DayList.Add(new CDay(aux));
                aux = aux.AddDays(1);
            }
        }
        /// <summary>
        ///  Agrega el tiempo x al día correspondiente
        /// </summary>
        /// <param name="dt">Fecha y hora </param>
        /// <returns></returns>
        public bool AddDateTime(DateTime dt)
        {
            // A date inside the range always has a matching day, because the list holds one CDay
            // per date from fecha1 to fecha2.
            if (dt.Date >= this.fecha1 && dt.Date <= fecha2 )
            {
                for (int i = 0; i < DayList.Count; i++)
                {
                    if (DayList[i].Date.Date == dt.Date )
                    {
                        this.DayList[i].AddDateTime(dt);
                        break;
                    }
                }
                // This returns true once the date is in range; it does not reflect the result of
                // the day's own call.
                return true;
            }
            else return false;

        }


        public bool AddEntry(DateTime dt)
        {
            if (dt.Date >= this.fecha1 && dt.Date <= fecha2)
            {
                for (int i = 0; i < DayList.Count; i++)
                {
                    if (DayList[i].Date.Date == dt.Date)
                    {
                        this.DayList[i].AddEntry(dt);
                        break;
                    }
                }
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Es posible que la última salida de un día sea en el día siguiente.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public bool AddExit(DateTime dt)
        {
            //  Fuera del periodo, no agrega
            if ((dt.Date >= this.fecha1 && dt.Date <= this.fecha2.AddDays(1)) == false) return false;

            // Una salida del día siguiente al periodo sólo cierra un par abierto del último día
            if (dt.Date > this.fecha2)
                return DayList.Count > 0 && DayList[DayList.Count - 1].LastPair != null
                    && !DayList[DayList.Count - 1].LastPair.ExitOk && DayList[DayList.Count - 1].AddExit(dt);

            for (int i = 0; i < DayList.Count; i++)
            {
                if (DayList[i].Date.Date == dt.Date)
                {
                    // Agrega la salida al día correspondiente
                    if (DayList[i].AddExit(dt))
                    {
                    }
                    else {
                        // No la agrega
                        // Checa si existe un día anterior
                        if (i > 0)
                        {
                            // Si el día anterior tiene un par abierto, agrega la salida en el día anterior
                            if ( DayList[i-1].LastPair != null && !DayList[i-1].LastPair.ExitOk)
                            {
                                // The exit lands on the next calendar day. The pair's Exit setter
                                // accepts it because it is later than the entry.
                                DayList[i - 1].AddExit(dt);
                            }
                            else
                            {
                                // Si el día anterior no tiene un par abierto considerar esa última como la entrada
                                DayList[i].AddEntry(dt);
                                DayList[i].AddExit(dt);
                            }
                        }
                        else
                        {
                            // Si no hay un día anterior considerar esa última como la entrada
                            DayList[i].AddEntry(dt);
                            DayList[i].AddExit(dt);
                        }

                    }
                    break;
                }
            }
            return true;
        }

        public int DiasTotales
        {
            get { return this.DayList.Count; }
        }
        public int DiasAsistidos
        {
            get
            {
                int d = 0;
                for (int i = 0; i < this.DayList.Count; i++)
                    if ( this.DayList[i].TimePairList.Count > 0) d++;
                return d;
            }
        }
        public double HorasTotales
        {
            get
            {
                double h = 0;
                for (int i = 0; i < this.DayList.Count; i++)
                    h += this.DayList[i].TotalHours;
                return h;
            }
        }
    }
    class CEmployee
    {
        public int empid;
        public string firstname;
        public string lastname;
        public string midname;

        public List<DateTime> entradas;
        public List<DateTime> salidas;
        public CPeriodo periodo;

        public string division;
        public string dept;
        public string building;
        public string location;
        public string title;
        public int intdept;
        public int intdivision;
        public int intbuilding;
        public int intlocation;
        public int inttitle;
        public string ssno;
        public bool tiene_credencial_activa = false;

        /// <summary>
        /// This value is in seconds and is compared with a strict greater-than. A swipe exactly one
        /// second after the previous one is still dropped.
        /// </summary>
        public Double SegundosReplica = 1.0; // se elimina replica si se envía antes de 1 segundo

        public CEmployee(int i, string fn, string ln, string mn, string ddiv, string ddept,
            string bbuilding, string llocation, string ttitle, int idiv, int idept, int ibuild, int iloc, int itit, string str_ssno, bool cred_activa)
        {
            this.firstname = fn;
            this.lastname = ln;
            this.midname = mn;

            this.empid = i;
            this.division = ddiv;
            this.dept = ddept;
            this.building = bbuilding;
            this.location = llocation;
            this.title = ttitle;

            this.intdivision = idiv;
            this.intdept = idept;
            this.intbuilding = ibuild;
            this.intlocation = iloc;
            this.inttitle = itit;
            this.ssno = str_ssno;
            this.tiene_credencial_activa = cred_activa;

            this.entradas = new List<DateTime>();
            this.salidas = new List<DateTime>();
            this.periodo = new CPeriodo();
        }

        /// <summary>
        /// This must be called before adding swipes, because the period built in the constructor
        /// holds no days.
        /// </summary>
        public void LimpiarListas(DateTime dt1, DateTime dt2)
        {
            this.entradas.Clear();
            this.salidas.Clear();
            this.periodo.Clear(dt1,dt2);
        }
        public void AgregarEntrada(DateTime dt)
        {
            // Convertir a la zona horaria actual
            dt = TimeZone.CurrentTimeZone.ToLocalTime(dt);

            if (this.entradas.Count > 0)
            {
                // Checar que la última no esté repetida
                if ( (dt - this.entradas[this.entradas.Count - 1] ).TotalSeconds > SegundosReplica )
                {
                    this.entradas.Add(dt);
                    // AddDateTime and AddEntry each append dt to the day's TimeList, so every
                    // accepted entry appears there twice.
                    this.periodo.AddDateTime(dt);
                    this.periodo.AddEntry(dt);
                }
            }
            else
            {
                // agregar si está vacía
                this.entradas.Add(dt);
                this.periodo.AddDateTime(dt);
                this.periodo.AddEntry(dt);
            }
        }
        public void AgregarSalida(DateTime dt)
        {
            // Convertir a la zona horaria actual
            dt = TimeZone.CurrentTimeZone.ToLocalTime(dt);

            // Checa repeticion
            if (this.salidas.Count > 0)
            {
                // Checar que la última no esté repetida
                if ( (dt - this.salidas[this.salidas.Count - 1] ).TotalSeconds > SegundosReplica )
                {
                    this.salidas.Add(dt);
                    this.periodo.AddExit(dt);
                }
            }
            else
            {
                // agregar si está vacía
                this.salidas.Add(dt);
                this.periodo.AddExit(dt);
            }
        }
        public string FULLNAME
        {
            get { return lastname + " " + firstname; }
        }
        public override string ToString()
        {
 	         return this.FULLNAME;
        }

        public int DiasAsistidos
        {
            get { return this.periodo.DiasAsistidos; }
        }

    }
    class CListElement
    {
        public int id;
        public string name;
        public CListElement(int i, string n)
        {
            this.id = i;
            this.name = n;
        }
        public override string ToString()
        {
            return name;
        }
    }
    class CReader
    {
        public int readerid;
        public int panelid;
        public string readerdesc;
        public CReader(int ri, int pi, string rdsc)
        {
            this.readerid = ri;
            this.panelid = pi;

            this.readerdesc = rdsc;
        }
        public override string ToString()
        {
            return this.readerdesc;
        }
    }
    class CPanel
    {
        public int id;
        public string name;

        List<int> Readers = new List<int>();

        public CPanel(int i, string n)
        {
            this.id = i;
            this.name = n;
        }
        public void AddReader(int rdrid)
        {
            Readers.Add(rdrid);
        }

        public void ClearReaders()
        {
            Readers.Clear();
        }
        public int RDRCOUNT
        {
            get { return Readers.Count; }
        }
        /// <summary>
        /// i is a position in the list, not a reader id; List indexing throws when it is out of
        /// range.
        /// </summary>
        public int ReaderID(int i)
        {
            return Readers[i];
        }

    }
}

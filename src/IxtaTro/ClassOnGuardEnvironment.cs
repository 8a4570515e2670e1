/*
 * Connects to a SQL Server database, loads employees, readers, lookup tables and holidays into
 * shared static collections, and then reads badge events for a time window, handing each event to
 * the matching employee as an entry or an exit. Open builds the connection and calls CargarListas,
 * which must fill BadgeDic before CargarListaEmpleados, because only employees with an active
 * badge enter EmpList and EmpDic. The event filters use EmpDic to find an employee's position in
 * EmpList, STRING_EMP_LIST to limit list-based queries to those employees, and the single shared
 * command and reader created during loading. Each filter closes the previous reader before running
 * its own query on the shared connection. Events whose employee ID is not in EmpDic are kept by
 * card number in NoExisten.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.ComponentModel;

namespace IxtaTro
{
    static class ClassOnGuardEnvironment
    {
        /// <summary>
        /// Row counter written only by the background filter: set to 0 at the start and on cancel,
        /// raised once per event row, and used for the progress messages.
        /// </summary>
        public static int cuenta_eventos = 0;

        /// <summary>
        /// Query bounds are formatted with this pattern, so only the date reaches SQL and the time
        /// of day is dropped; a bound at 17:30 on a given day becomes just that day's date.
        /// </summary>
        public static string formatoFecha = "yyyy-MM-dd";
        /// <summary>
        /// cadena para filtrar eventos de la tabla events de acuerdo a la lista de empleados EmpList
        /// esta cadena tiene toda la lista de los empleados empid en el formato 11,23,45,67,89 
        /// para poder usarse en la sentencia where empid in (11,23,45,67,89)
        /// </summary>
        private static string STRING_EMP_LIST = "";

        private static SqlDataAdapter sqlDA_personal;
        private static SqlDataAdapter sqlDA_eventos;
        /// <summary>
        /// Single command shared by every query; CargarListas or EjecutarComando must create it
        /// before CargarListaEmpleados or any filter runs, because those only change its
        /// CommandText.
        /// </summary>
        private static SqlCommand sqlCmd;
        /// <summary>
        /// Reader last opened by any method; filters close it before executing the next query,
        /// since the connection string does not enable multiple open readers.
        /// </summary>
        private static SqlDataReader sqlDR;
        private static SqlConnectionStringBuilder sqlCSB;
        /// <summary>
        /// Replaced on each Open; the previous connection is closed first.
        /// </summary>
        private static SqlConnection conn;               

        /// <summary>
        /// Set after a successful Open; the integrated-security overload stores empty User and
        /// Password.
        /// </summary>
        private static string Server = "";
        private static string User = "";
        private static string Password = "";
        private static string InitialCatalog = "";

        /// <summary>
        /// Rebuilt by CargarListaEmpleados in last name, first name, SSNO order; each CEmployee
        /// then receives the events read by the filters.
        /// </summary>
        public static List<CEmployee> EmpList = new List<CEmployee>();
        /// <summary>
        /// Maps employee ID to its index in EmpList: if the third employee added has ID 45,
        /// EmpDic[45] is 2. Filters use it to reach the CEmployee without scanning the list.
        /// </summary>
        public static Dictionary<int, int> EmpDic = new Dictionary<int,int>();
        /// <summary>
        /// Filled from READER in READERDESC order with READERID, PANELID and description.
        /// </summary>
        public static List<CReader> ReaderList = new List<CReader>();
        public static List<CPanel> PanelList = new List<CPanel>();

        /// <summary>
        /// ID and name pairs from the DIVISION, LOCATION, DEPT and BUILDING tables, each ordered by
        /// name and cleared before reloading.
        /// </summary>
        public static List<CListElement> DivisionList = new List<CListElement>();
        public static List<CListElement> LocationList = new List<CListElement>();
        public static List<CListElement> DeptList = new List<CListElement>();
        public static List<CListElement> BuildingList = new List<CListElement>();
        /// <summary>
        /// Card numbers of events whose EMPID is not in EmpDic, one entry per event, so the same
        /// card can appear many times.
        /// </summary>
        public static List<long> NoExisten = new List<long>();

        /// <summary>
        /// Keys are dates at midnight, one per holiday day including extension days; the first
        /// description stored for a day is kept.
        /// </summary>
        public static Dictionary<DateTime, string> dicDiasFestivos = new Dictionary<DateTime, string>();

        /// <summary>
        /// Maps EMPID to the ID of the first STATUS = 1 badge read for it; an employee without such
        /// a badge has no key and is left out of EmpList.
        /// </summary>
        public static Dictionary<int, long> BadgeDic = new Dictionary<int, long>();

        /// <summary>
        /// Set by Open once the connection opens and reset when opening or loading fails;
        /// CargarListas loads nothing and returns false while it is false.
        /// </summary>
        static bool connected = false;

        /// <summary>
        /// regresa un sqldatareader con el resultado del comando especificado.
        /// El data reader tiene que a cerrarse por fuera...
        /// </summary>
        public static SqlDataReader EjecutarComando(string strComando)
        {
            // Replaces the shared sqlCmd, so later filters that only set CommandText reuse this
            // command object; the returned reader stays open and has to be closed before the next
            // query on the connection.
            sqlCmd = conn.CreateCommand();
            sqlCmd.CommandText = strComando;
            return sqlCmd.ExecuteReader();
        }
        
        /// <summary>
        /// Carga las listas EmpList ReaderList PanelList DivisionList, LocationList, DeptList, BuildingList y DiasFestivosLista
        /// de la base de datos
        /// </summary>
        public static bool CargarListas()
        {
            // Loads everything with the SSNO filter on and -1 for department, division, location
            // and building, which leaves those four conditions out.
            return CargarListas(true,-1,-1,-1,-1);
        }

        /// <summary>
        /// Joins two WHERE fragments, skipping empty ones: ("", "(A)") gives "(A)", ("(A)", "")
        /// gives "(A)", and ("(A)", "(B)") gives "(A) AND (B)".
        /// </summary>
        private static string CombinarCondicion(string condicion1, string condicion2)
        {
            if (condicion1 == "")
            {
                if (condicion2 == "") return "";
                else return condicion2;
            }
            else
            {
                if (condicion2 == "") return condicion1;
                else return condicion1 + " AND " + condicion2;
            }
        }

        /// <summary>
        /// carga la lista de empleados, la condicion es si uno de loos filtros es >= 0...
        /// </summary>
        public static void CargarListaEmpleados(bool filtrarSSNO_vacios,int iddept, int iddiv, int idloc, int idbuild)
        {
            // Each filter is added only when its switch is on or its ID is 0 or more; a negative
            // ID, such as the -1 passed by the parameterless CargarListas, drops that condition.
            string cond_ssno = filtrarSSNO_vacios ? "((EMP.SSNO <> '') AND (NOT EMP.SSNO IS NULL))" : "";
            string cond_dept = iddept >= 0 ? "(UDFEMP.DEPT = " + iddept.ToString() + ")" : "";
            string cond_loc = idloc >= 0 ? "(UDFEMP.LOCATION = " + idloc.ToString() + ")" : "";            
            string cond_build = idbuild >= 0 ? "(UDFEMP.BUILDING = " + idbuild.ToString() + ")" : "";
            string cond_div = iddiv >= 0 ? "(UDFEMP.DIVISION = " + iddiv.ToString() + ")" : "";

            string condicion = "";
            // Conditions are chained left to right; with the SSNO filter on and only iddept = 3,
            // the clause becomes WHERE ((EMP.SSNO <> '') AND (NOT EMP.SSNO IS NULL)) AND
            // (UDFEMP.DEPT = 3).
            condicion = CombinarCondicion(condicion, cond_ssno);
            condicion = CombinarCondicion(condicion, cond_dept);
            condicion = CombinarCondicion(condicion, cond_loc);
            condicion = CombinarCondicion(condicion, cond_build);
            condicion = CombinarCondicion(condicion, cond_div);
            // WHERE is added only when some condition exists, so with no filters every EMP row
            // joined to UDFEMP is read.
            if(condicion != "") condicion = " WHERE " + condicion;
            // Lookup tables are LEFT JOINed so an employee with no division, department, building,
            // location or title still appears; the missing STR names come back NULL and turn into
            // empty strings through ToString.
            sqlCmd.CommandText = "SELECT EMP.*, UDFEMP.*, EMP.SSNO, DIVISION.NAME AS STRDIVISION, DEPT.NAME AS STRDEPT, BUILDING.NAME AS STRBUILDING, LOCATION.NAME AS STRLOCATION, TITLE.NAME AS STRTITLE " +
             " FROM EMP " +
             " JOIN UDFEMP ON EMP.ID = UDFEMP.ID" +
             " LEFT JOIN DIVISION ON DIVISION.ID = UDFEMP.DIVISION" +
             " LEFT JOIN DEPT ON DEPT.ID = UDFEMP.DEPT" +
             " LEFT JOIN BUILDING ON BUILDING.ID = UDFEMP.BUILDING" +
             " LEFT JOIN LOCATION ON LOCATION.ID = UDFEMP.LOCATION " + 
             " LEFT JOIN TITLE ON TITLE.ID = UDFEMP.TITLE " + condicion +
             " ORDER BY EMP.LASTNAME, EMP.FIRSTNAME, EMP.SSNO " ;
            sqlDA_personal = new SqlDataAdapter(sqlCmd);
            // Runs on the shared sqlCmd, so CargarListas must have created it first, and BadgeDic
            // must already be filled or no employee passes the check below.
            sqlDR = sqlCmd.ExecuteReader();
            EmpList.Clear();//limpiamos la lista de empleados y la creamos de nuevo...
            EmpDic.Clear();
            // Reset together with the lists so an ID list from an earlier load never filters
            // events for a new employee set.
            STRING_EMP_LIST = "";
            try
            {
                while (sqlDR.Read())
                {
                    // Only employees that hold an active badge in BadgeDic are kept.
                    if (BadgeDic.ContainsKey((int)sqlDR["ID"]))
                    {
                        // NULL foreign keys become -1, the same value the filters use to mean all.
                        int div = sqlDR["DIVISION"] == DBNull.Value ? -1 : (int)sqlDR["DIVISION"];
                        int depto = sqlDR["DEPT"] == DBNull.Value ? -1 : (int)sqlDR["DEPT"];
                        int build = sqlDR["BUILDING"] == DBNull.Value ? -1 : (int)sqlDR["BUILDING"];
                        int loc = sqlDR["LOCATION"] == DBNull.Value ? -1 : (int)sqlDR["LOCATION"];
                        int titl = sqlDR["TITLE"] == DBNull.Value ? -1 : (int)sqlDR["TITLE"];
                        // Appends a trailing comma each time; IDs 11 and 23 give "11,23,", which
                        // the trim after the loop turns into "11,23".
                        STRING_EMP_LIST += sqlDR["ID"] + ",";
                        EmpList.Add(new CEmployee((int)sqlDR["ID"], sqlDR["FIRSTNAME"].ToString().Trim(), sqlDR["LASTNAME"].ToString().Trim(), sqlDR["MIDNAME"].ToString().Trim(),
                                                  sqlDR["STRDIVISION"].ToString().Trim(), sqlDR["STRDEPT"].ToString().Trim(), sqlDR["STRBUILDING"].ToString().Trim(),
                                                  sqlDR["STRLOCATION"].ToString().Trim(), sqlDR["STRTITLE"].ToString().Trim(),
                                                  div, depto, build, loc, titl, sqlDR["SSNO"].ToString().Trim(), true));
                        // Stores the index of the employee just added; an ID read twice would make
                        // Add throw.
                        EmpDic.Add((int)sqlDR["ID"], EmpList.Count - 1);
                    }
                }
                //ELIMINAMOS ULTIMA COMA
                if(STRING_EMP_LIST.Length > 0)                
                    STRING_EMP_LIST = STRING_EMP_LIST.Substring(0, STRING_EMP_LIST.Length - 1);
            }
            catch (InvalidCastException ce)
            {
                // A bad cast on any column is rethrown with the list of column names appended to
                // the message.
                throw new InvalidCastException(ce.Message + " (ID,DIV,DEP,BUI,LOC,TIT)");
            }
            sqlDR.Close();
           
        }

        /// <summary>
        /// Carga las listas EmpList ReaderList PanelList DivisionList, LocationList, DeptList, BuildingList y DiasFestivosLista
        /// de la base de datos
        /// </summary>
        /// <param name="dept">ID del departamento a mostrar -1 para todos los departamentos</param>
        /// <param name="div">ID de la división a mostrar -1 para todas las divisiones</param>
        /// <param name="loc">ID de la localización a mostrar -1 para todos las localizaciones</param>
        /// <param name="build">ID del edificio a mostrar -1 para todos los edificios</param>
        public static bool CargarListas(bool filtrarSSNO_vacios,int dept, int div, int loc, int build)
        {
            if (connected)
            {
                // Creates the shared command that CargarListaEmpleados and all later filters
                // reuse.
                sqlCmd = conn.CreateCommand();
                //CARGAMOS EL DICCIONARIO DE ID'S
                sqlCmd.CommandText = "SELECT EMPID,ID FROM BADGE WHERE STATUS = 1";
                sqlDA_personal = new SqlDataAdapter(sqlCmd);
                sqlDR = sqlCmd.ExecuteReader();
                BadgeDic.Clear();
                long i_id;
                int emp_id;
                try
                {
                    while (sqlDR.Read())
                    {
                        // A NULL EMPID or ID, or a column of another type, fails the cast and is
                        // rethrown with the column names added.
                        emp_id = (int)sqlDR["EMPID"];
                        i_id = (long)sqlDR["ID"];
                        // Only the first active badge per EMPID is kept; later ones are ignored.
                        if(!BadgeDic.ContainsKey(emp_id))
                            BadgeDic.Add(emp_id, i_id);
                    }
                }
                catch(InvalidCastException ce)
                {
                    throw new InvalidCastException(ce.Message + " (EMPID or ID)");
                }
                sqlDR.Close();



                //CARGAMOS LOS EMPLEADOS
                CargarListaEmpleados(filtrarSSNO_vacios,dept, div, loc, build);
                

                //CARGAMOS LA LISTA DE LECTORAS
                sqlCmd.CommandText = "SELECT * FROM READER ORDER BY READERDESC" ;
                sqlDA_personal = new SqlDataAdapter(sqlCmd);
                sqlDR = sqlCmd.ExecuteReader();
                ReaderList.Clear();
                while (sqlDR.Read())
                {
                    // IDs go through ToString and Convert.ToInt32, which accepts any numeric
                    // column type but throws FormatException on a NULL, whose text is empty.
                    ReaderList.Add(new CReader(Convert.ToInt32(sqlDR["READERID"].ToString()), Convert.ToInt32(sqlDR["PANELID"].ToString()), sqlDR["READERDESC"].ToString()));
                }
                sqlDR.Close();

                //CALGAMOS DEPARTAMENTOS
                sqlCmd.CommandText = "SELECT * FROM DEPT ORDER BY NAME" ;
                sqlDA_personal = new SqlDataAdapter(sqlCmd);
                sqlDR = sqlCmd.ExecuteReader();
                DeptList.Clear();
                while (sqlDR.Read())
                {
                    DeptList.Add(new CListElement(Convert.ToInt32(sqlDR["ID"].ToString()), sqlDR["NAME"].ToString()));
                }
                sqlDR.Close();

                //CARGAMOS EDIFICIOS (BUILDING)
                sqlCmd.CommandText = "SELECT * FROM BUILDING ORDER BY NAME" ;
                sqlDA_personal = new SqlDataAdapter(sqlCmd);
                sqlDR = sqlCmd.ExecuteReader();
                BuildingList.Clear();
                while (sqlDR.Read())
                {
                    BuildingList.Add(new CListElement(Convert.ToInt32(sqlDR["ID"].ToString()), sqlDR["NAME"].ToString()));
                }
                sqlDR.Close();

                //CARGAMOS LOCALIDADES
                sqlCmd.CommandText = "SELECT * FROM LOCATION ORDER BY NAME" ;
                sqlDA_personal = new SqlDataAdapter(sqlCmd);
                sqlDR = sqlCmd.ExecuteReader();
                LocationList.Clear();
                while (sqlDR.Read())
                {
                    LocationList.Add(new CListElement(Convert.ToInt32(sqlDR["ID"].ToString()), sqlDR["NAME"].ToString()));
                }
                sqlDR.Close();

                //CARGAMOS LAS DIVISIONS
                sqlCmd.CommandText = "SELECT * FROM DIVISION ORDER BY NAME" ;
                sqlDA_personal = new SqlDataAdapter(sqlCmd);
                sqlDR = sqlCmd.ExecuteReader();
                DivisionList.Clear();
                while (sqlDR.Read())
                {
                    DivisionList.Add(new CListElement(Convert.ToInt32(sqlDR["ID"].ToString()), sqlDR["NAME"].ToString()));
                }
                sqlDR.Close();



                //CARGAMOS LOS DIAS FESTIVOS
                sqlCmd.CommandText = "SELECT DESCRIPT, HDATE, EXTEND FROM HOLIDAYS";
                sqlDA_personal = new SqlDataAdapter(sqlCmd);
                sqlDR = sqlCmd.ExecuteReader();
                // Holidays are rebuilt from scratch on every load.
                dicDiasFestivos.Clear();
                DateTime fecha;
                int extension;
                try
                {
                    while (sqlDR.Read())
                    {
                        // A NULL or non-datetime HDATE fails this cast.
                        try{fecha = (DateTime)sqlDR["HDATE"];}
                        catch (InvalidCastException ce)
                        {
                            throw new InvalidCastException(ce.Message + "(hdate / extend)");
                        }
                        // Time of day is dropped so keys match plain calendar dates.
                        fecha = fecha.Date;
                        try{extension = (int)sqlDR["EXTEND"]; }
                        catch (InvalidCastException ce)
                        {
                            throw new InvalidCastException(ce.Message + "(hdate / extend)");
                        }
                        // Stores HDATE plus EXTEND following days: with EXTEND 2 and HDATE on day
                        // D, days D, D+1 and D+2 are added; a negative EXTEND adds no day at all.
                        for (int i = 0; i <= extension; i++)
                        {
                            // Overlapping holidays keep the first description read for a day
                            // instead of throwing on a duplicate key.
                            if (!dicDiasFestivos.ContainsKey(fecha))
                            {
                                dicDiasFestivos.Add(fecha, sqlDR["DESCRIPT"].ToString().Trim());
                            }
                            fecha = fecha.AddDays(1);
                        }
                    }
                }
                catch (InvalidCastException ce)
                {
                    // Casts rethrown by the inner catches also pass through here, so their message
                    // ends with both "(hdate / extend)" and " (EXTEND)".
                    throw new InvalidCastException(ce.Message + " (EXTEND)");
                }
                sqlDR.Close();               

                // Returns true only after every list has loaded; any exception escapes to the
                // caller.
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Keys are midnight dates, so a DateTime carrying a time of day never matches; pass its
        /// Date part.
        /// </summary>
        public static bool EsDiaFestivo(DateTime dt)
        {
            return dicDiasFestivos.ContainsKey(dt);//si regresa true esta en la lista!        
        }

        /// <summary>
        /// Abre conección con una base de datos de SQL server con seguridad integrada
        /// </summary>
        /// <param name="sserver">string indicando el nombre o ip de la computadora donde esta el servidor en formato IP_computadora\SQLEXPRESS</param>
        /// <param name="catalog">Nombre del catalogo, default OnGuardDB</param>
        /// <param name="filtrar_ssno_vacios">indica si se filtan o no los usuarios que no tienen SSNO</param>
        /// <param name="div">El ID de la división a leer, o -1 para todas las divisiones</param>
        /// <param name="dept">ID del departamento a leer, o -1 para todos los departamentos</param>
        /// <param name="loc">ID localización</param>
        /// <param name="build">ID edificio</param>
        public static bool Open(string sserver, string catalog, bool filtrar_ssno_vacios, int div, int dept, int loc, int build)
        {
            // Builds a Windows-authentication connection string with a 30-second connect timeout.
            sqlCSB = new SqlConnectionStringBuilder();

            sqlCSB.IntegratedSecurity = true;
            sqlCSB.DataSource = sserver;
            sqlCSB.InitialCatalog =  catalog;

            sqlCSB.ConnectTimeout = 30;
            // Any earlier connection is closed before the field is replaced.
            if (conn != null) conn.Close();
            conn = new SqlConnection(sqlCSB.ConnectionString);
            try
            {
                conn.Open();
                connected = true;
                Server = sserver;
                InitialCatalog = catalog;
                User = "";
                Password = "";
                // Loading runs inside the try, so a SQL or cast failure while loading also resets
                // connected before the exception is rethrown.
                CargarListas(filtrar_ssno_vacios,dept,div,loc,build);
            }
            catch(SqlException se)
            {
                connected = false;
                throw se;//esta se va a ptomar afuera para regenerar el exception...
            }
            catch (InvalidCastException ce)
            {
                connected = false;
                throw ce;//esta se va a ptomar afuera para regenerar el exception...
            }
            // Returns true on success; failures surface as exceptions rather than as false.
            return connected;
        }

        /// <summary>
        /// Abre conección con una base de datos de SQL server
        /// </summary>        
        /// <param name="sserver">string indicando el nombre o ip de la computadora donde esta el servidor en formato IP_computadora\SQLEXPRESS</param>
        /// <param name="catalog">Nombre del catalogo, default OnGuardDB</param>
        /// <param name="filtrar_ssno_vacios">indica si se filtan o no los usuarios que no tienen SSNO</param>
        /// <param name="div">El ID de la división a leer, o -1 para todas las divisiones</param>
        /// <param name="dept">ID del departamento a leer, o -1 para todos los departamentos</param>
        /// <param name="loc">ID localización</param>
        /// <param name="build">ID edificio</param>
        public static bool Open(string sserver, string catalog, string uuser, string ppassword, bool filtrar_ssno_vacios, int div, int dept, int loc, int build)
        {
            // Same sequence as the integrated-security overload, but authenticating with the given
            // SQL Server user ID and password.
            sqlCSB = new SqlConnectionStringBuilder();

            sqlCSB.IntegratedSecurity = false;
            sqlCSB.DataSource = sserver;
            sqlCSB.InitialCatalog = catalog;
            sqlCSB.UserID = uuser;
            sqlCSB.Password = ppassword;

            sqlCSB.ConnectTimeout = 30;
            if (conn != null) conn.Close();
            conn = new SqlConnection(sqlCSB.ConnectionString);
            try
            {
                conn.Open();
                connected = true;
                Server = sserver;
                InitialCatalog = catalog;
                User = uuser;
                Password = ppassword;
                CargarListas(filtrar_ssno_vacios,dept, div, loc, build);
            }
            catch(SqlException se)
            {
                connected = false;
                throw se;//esta se va a ptomar afuera para regenerar el exception...
            }
            return connected;
        }        


        /// <summary>
        /// Passes the time window to each CEmployee's LimpiarListas; the filters call this before
        /// adding new events.
        /// </summary>
        public static void LimpiarChecadas(DateTime HoraIni, DateTime HoraFin)
        {
            for (int i = 0; i < EmpList.Count; i++)
                EmpList[i].LimpiarListas(HoraIni, HoraFin);
        }

        public static void FiltrarEventos(DateTime HoraIni, DateTime HoraFin, int lectora, int panel, int dept)
        {
            //filtramos eventos de la lectora...
            DateTime ini = TimeZone.CurrentTimeZone.ToUniversalTime(HoraIni);
            // Converts the local window to UTC; since formatoFecha keeps only the date, the lower
            // bound becomes the start of HoraIni's UTC day and the exclusive upper bound the start
            // of the day after HoraFin's UTC day. HoraFin at 18:00 on day D gives '< D+1', so all
            // of day D is read.
            DateTime fin = TimeZone.CurrentTimeZone.ToUniversalTime(HoraFin).Date.AddDays(1);
            string strdept = "";
            if (dept >= 0)
            {
                // A negative dept leaves the department condition out.
                strdept = " and udfemp.dept = " + dept.ToString() + " ";
            }

            // Rows come back in serialnum order, which is the order in which events reach each
            // employee.
            sqlCmd.CommandText = string.Format("select events.serialnum, events.event_time_utc as eventime, events.eventtype, eventype.evtdescr as evento,events.empid,events.cardnum,emp.firstname,emp.lastname,events.cardnum,udfemp.dept from " +
                               " events inner join udfemp on udfemp.id = events.empid inner join eventype on events.eventtype = eventype.evtypeid inner join emp on emp.id = events.empid where events.eventtype <> 4 and " +
                               "events.event_time_utc>='{0}' and events.event_time_utc<'{1}' and events.devid = {2} and events.machine = {3} " +
                               strdept + "order by events.serialnum", ini.ToString(formatoFecha), fin.ToString(formatoFecha), lectora, panel);
            try
            {
                // Closes the reader left by the previous query before opening a new one, so a
                // reader must have been opened once before, as CargarListas does.
                sqlDR.Close();
                sqlDR = sqlCmd.ExecuteReader();
                // Here the employee lists and NoExisten are cleared only after the query executes,
                // so a query that fails leaves earlier results in place.
                LimpiarChecadas(HoraIni, HoraFin);
                NoExisten.Clear();

                int emp_id;
                long CARDNUM;
                while (sqlDR.Read())
                {
                    emp_id = (int)sqlDR["EMPID"];
                    CARDNUM = (long)sqlDR["CARDNUM"];
                    if (EmpDic.ContainsKey(emp_id))
                    {
                        EmpList[EmpDic[emp_id]].AgregarEntrada((DateTime)sqlDR["EVENTIME"]);
                    }
                    else
                    {
                        //GUARDAMOS EL NUMERO DE CARD_NUM PARA MOSTRAR MENSAJE AL USUARIO
                        NoExisten.Add(CARDNUM);
                    }
                }
                sqlDR.Close();            
            }
            catch (InvalidOperationException ie)
            {
                // Rethrows with the message only, so the original stack trace is not kept.
                throw new InvalidOperationException(ie.Message);
            }
        }

        /// <summary>
        /// devuelve el número de eventos entrada y salida encontrados...
        /// </summary>
        public static int FiltrarEventosEntradaSalida(DateTime HoraIni, DateTime HoraFin, int lectora_e, int panel_e, int lectora_s, int panel_s, int dept)
        {
            // Clears the employee lists before building the query, unlike FiltrarEventos.
            LimpiarChecadas(HoraIni, HoraFin);
            NoExisten.Clear();
            int cuenta = 0;
            //filtramos eventos de la lectora...
            DateTime ini = TimeZone.CurrentTimeZone.ToUniversalTime(HoraIni);
            DateTime fin = TimeZone.CurrentTimeZone.ToUniversalTime(HoraFin).Date.AddDays(1);
            string strdept = "";
            if (dept >= 0)
            {
                strdept = " and udfemp.dept = " + dept.ToString() + " ";
            }
            // One query fetches events of the entry pair or the exit pair, and also returns devid
            // and machine so each row can be assigned to one side.
            sqlCmd.CommandText = string.Format("select events.serialnum, events.event_time_utc as eventime, events.eventtype, eventype.evtdescr as evento,events.empid,events.cardnum,emp.firstname,emp.lastname,events.cardnum,udfemp.dept,events.devid,events.machine from " +
                " events inner join udfemp on udfemp.id = events.empid inner join eventype on events.eventtype = eventype.evtypeid inner join emp on emp.id = events.empid where events.eventtype <> 4 and" +
	            " events.event_time_utc>='{0}' and events.event_time_utc<'{1}' and ((events.devid = {2} and events.machine = {3}) or (events.devid = {4})and(events.machine={5}))" +
                strdept +"order by events.serialnum", ini.ToString(formatoFecha), fin.ToString(formatoFecha), lectora_e, panel_e, lectora_s, panel_s);
            sqlDR.Close();
            sqlDR = sqlCmd.ExecuteReader();

            int emp_id;
            long CARDNUM;
            int DEVID;
            int MACHINE;
            while (sqlDR.Read())
            {
                emp_id = (int)sqlDR["EMPID"];
                CARDNUM = (long)sqlDR["CARDNUM"];
                // These casts need smallint columns; any other column type throws
                // InvalidCastException.
                DEVID = (short)sqlDR["DEVID"];
                MACHINE= (short)sqlDR["MACHINE"];
                if (EmpDic.ContainsKey(emp_id))
                {
                    // Only a row matching the entry pair becomes an entry; every other row is an
                    // exit, so when both pairs are the same every row counts as an entry.
                    if((DEVID == lectora_e)&&(MACHINE == panel_e))
                        EmpList[EmpDic[emp_id]].AgregarEntrada((DateTime)sqlDR["EVENTIME"]);
                    else
                        EmpList[EmpDic[emp_id]].AgregarSalida((DateTime)sqlDR["EVENTIME"]);
                }
                else
                {
                    NoExisten.Add(CARDNUM);
                }
                // Counts every row read, including those of unknown employees.
                cuenta++;
            }
            sqlDR.Close();
            return cuenta;
        }

        /// <summary>
        /// Has no department filter; with limpiar false, entries are added to what earlier calls
        /// loaded, so this call with limpiar true followed by FiltrarEventosSalida with limpiar
        /// false gives each employee both entries and exits.
        /// </summary>
        public static void FiltrarEventosEntrada(DateTime HoraIni, DateTime HoraFin, int lectora, int panel, bool limpiar)
        {
            //filtramos eventos de la lectora...
            DateTime ini = TimeZone.CurrentTimeZone.ToUniversalTime(HoraIni);
            DateTime fin = TimeZone.CurrentTimeZone.ToUniversalTime(HoraFin).Date.AddDays(1);

            sqlCmd.CommandText = string.Format("select events.serialnum, events.event_time_utc as eventime, events.eventtype, eventype.evtdescr as evento,events.empid,events.cardnum,emp.firstname,emp.lastname,events.cardnum,udfemp.dept from " +
                                        " events inner join udfemp on udfemp.id = events.empid inner join eventype on events.eventtype = eventype.evtypeid inner join emp on emp.id = events.empid" +
                                        " where events.eventtype <> 4 and events.event_time_utc>='{0}' and events.event_time_utc<'{1}' and events.devid = {2} and events.machine = {3} order by events.serialnum", ini.ToString(formatoFecha), fin.ToString(formatoFecha), lectora, panel);
            sqlDR.Close();
            sqlDR = sqlCmd.ExecuteReader();
            if(limpiar) LimpiarChecadas(HoraIni, HoraFin);
            if(limpiar) NoExisten.Clear();

            int emp_id;
            long CARDNUM;
            while (sqlDR.Read())
            {
                emp_id = (int)sqlDR["EMPID"];
                CARDNUM = (long)sqlDR["CARDNUM"];
                if (EmpDic.ContainsKey(emp_id))
                {
                    EmpList[EmpDic[emp_id]].AgregarEntrada((DateTime)sqlDR["EVENTIME"]);
                }
                else
                {
                    NoExisten.Add(CARDNUM);
                }
            }
            sqlDR.Close();
        }

        /// <summary>
        /// Mirrors FiltrarEventosEntrada but adds exits and accepts a department filter, where a
        /// negative dept means all.
        /// </summary>
        public static void FiltrarEventosSalida(DateTime HoraIni, DateTime HoraFin, int lectora, int panel, int dept, bool limpiar)
        {
            //filtramos eventos de la lectora...
            DateTime ini = TimeZone.CurrentTimeZone.ToUniversalTime(HoraIni);
            DateTime fin = TimeZone.CurrentTimeZone.ToUniversalTime(HoraFin).Date.AddDays(1);
            string strdept = "";
            if (dept >= 0) 
            {
                strdept = " and udfemp.dept = " + dept.ToString() + " ";
            }

            sqlCmd.CommandText = string.Format("select events.serialnum, events.event_time_utc as eventime, events.eventtype, eventype.evtdescr as evento,events.empid,events.cardnum,emp.firstname,emp.lastname,events.cardnum,udfemp.dept from " +
                               " events inner join udfemp on udfemp.id = events.empid inner join eventype on events.eventtype = eventype.evtypeid inner join emp on emp.id = events.empid where events.eventtype <> 4 and" +
                               " events.event_time_utc>='{0}' and events.event_time_utc<'{1}' and events.devid = {2} and events.machine = {3} " +
                               strdept + "order by events.serialnum", ini.ToString(formatoFecha), fin.ToString(formatoFecha), lectora, panel);
            sqlDR.Close();
            sqlDR = sqlCmd.ExecuteReader();
            if(limpiar) LimpiarChecadas(HoraIni, HoraFin);
            if(limpiar) NoExisten.Clear();

            int emp_id;
            long CARDNUM;
            while (sqlDR.Read())
            {
                emp_id = (int)sqlDR["EMPID"];
                CARDNUM = (long)sqlDR["CARDNUM"];
                if (EmpDic.ContainsKey(emp_id))
                {
                    EmpList[EmpDic[emp_id]].AgregarSalida((DateTime)sqlDR["EVENTIME"]);
                }
                else
                {
                    NoExisten.Add(CARDNUM);
                }
            }            
            sqlDR.Close();
        }

        public static string EmpDivision(int emp_index)
        {
            return "";
        }

        /// <summary>
        /// Returns the text "Error." instead of touching conn when no Open has succeeded.
        /// </summary>
        public static string ServerVersion
        {
            get
            {
                if (connected)
                    return conn.ServerVersion;
                else
                    return "Error.";
            }
             
        }

        /// <summary>
        /// regresa el numero de eventos que cumple con estas características
        /// </summary>
        public static int FiltrarEventos_ListaEntradaSalida(DateTime HoraIni, DateTime HoraFin, List<CReader> lectoras_entrada, List<CReader> lectoras_salida)
        {
            //filtropara asegurarnos que la hora inicial y final estén ordenadas...
            DateTime d;
            // Swaps the bounds when they arrive reversed, so both orders give the same window.
            if (HoraIni > HoraFin)
            {
                d = HoraIni;
                HoraIni = HoraFin;
                HoraFin = d;
            }


            if ((lectoras_entrada == null) || (lectoras_salida == null))
            {
                throw new ArgumentNullException("Lista de lectoras","La lista de lectoras no puede estar vacía");
            }

            // An empty list throws ArgumentNullException, the same as a null one.
            if (lectoras_entrada.Count == 0 || lectoras_salida.Count == 0)
            {
                throw new ArgumentNullException("Lista de lectoras", "La lista de lectoras no puede estar vacía");
            }
            LimpiarChecadas(HoraIni, HoraFin);
            NoExisten.Clear();
            int cuenta = 0;
            //filtramos eventos de la lectora...
            DateTime ini = TimeZone.CurrentTimeZone.ToUniversalTime(HoraIni);
            DateTime fin = TimeZone.CurrentTimeZone.ToUniversalTime(HoraFin).Date.AddDays(1);

            //ahora creamos la sentencia dinámica para buscar los eventos
            //(events.machine = <panel>) and (events.devid = <readerid>)
            string lectoras = "";

            // Each entry reader adds '((events.machine = p) and (events.devid = r)) or '; entries
            // (1,10) and (1,11) with exit (2,20) give '(((events.machine = 1) and (events.devid =
            // 10)) or ((events.machine = 1) and (events.devid = 11)) or ((events.machine = 2) and
            // (events.devid = 20)))'.
            for (int i = 0; i < lectoras_entrada.Count; i++)
            {
                lectoras = lectoras + "((events.machine = " + lectoras_entrada[i].panelid.ToString() + ") and (events.devid = " + lectoras_entrada[i].readerid.ToString() + "))";
                lectoras = lectoras + " or ";
            }

            // The non-empty exit list checked above is what completes the ' or ' left after the
            // last entry reader.
            for (int i = 0; i < lectoras_salida.Count; i++)
            {
                lectoras = lectoras + "((events.machine = " + lectoras_salida[i].panelid.ToString() + ") and (events.devid = " + lectoras_salida[i].readerid.ToString() + "))";
                if (i < lectoras_salida.Count - 1)
                {
                    lectoras = lectoras + " or ";
                }//no ponemos el "or" se acaba la secuencia
            }

            //este parentesis engloba todo lo anterior...
            lectoras = "(" + lectoras + ")";

            //agregamos lista de usuarios, si esta esta activa...
            string strListaEmp = "";
            // An empty STRING_EMP_LIST adds no employee filter, so events of every employee are
            // read and those not in EmpDic end up in NoExisten.
            if(STRING_EMP_LIST != "")
                strListaEmp = " AND EVENTS.EMPID IN (" + STRING_EMP_LIST + ")";

            sqlCmd.CommandText = string.Format("select events.serialnum, events.event_time_utc as eventime, events.eventtype, eventype.evtdescr as evento,events.empid,events.cardnum,emp.firstname,emp.lastname,events.cardnum,udfemp.dept,events.devid,events.machine from " +
                               " events inner join udfemp on udfemp.id = events.empid inner join eventype on events.eventtype = eventype.evtypeid inner join emp on emp.id = events.empid where events.eventtype <> 4 and " +
                               "events.event_time_utc>='{0}' and events.event_time_utc<'{1}' and " + lectoras  + strListaEmp + "order by events.serialnum", ini.ToString(formatoFecha), fin.ToString(formatoFecha));
            sqlDR.Close();
            sqlDR = sqlCmd.ExecuteReader();

            int emp_id;
            long CARDNUM;
            int DEVID;
            int MACHINE;
            bool entrada;
            while (sqlDR.Read())
            {
                emp_id = (int)sqlDR["EMPID"];
                CARDNUM = (long)sqlDR["CARDNUM"];
                DEVID = (short)sqlDR["DEVID"];
                MACHINE= (short)sqlDR["MACHINE"];
                entrada = false;
                // Entry readers are checked first, so a reader present in both lists classifies
                // its events as entries; any row that matches no entry reader is an exit.
                for (int i = 0; i < lectoras_entrada.Count; i++)
                {
                    if ((lectoras_entrada[i].readerid == DEVID) && (lectoras_entrada[i].panelid == MACHINE))
                    {
                        entrada = true;
                        break;
                    }
                }
                if (EmpDic.ContainsKey(emp_id))
                {
                    if (entrada )
                        EmpList[EmpDic[emp_id]].AgregarEntrada((DateTime)sqlDR["EVENTIME"]);
                    else
                        EmpList[EmpDic[emp_id]].AgregarSalida((DateTime)sqlDR["EVENTIME"]);
                }
                else
                {
                    NoExisten.Add(CARDNUM);
                }
                // Counts every row, whether or not its employee is known.
                cuenta++;
            }
            sqlDR.Close();
            return cuenta;
        }


        /// <summary>
        /// DoWork handler doing the same work as FiltrarEventos_ListaEntradaSalida, taking its
        /// arguments from a CArgumentoFiltro and adding progress messages and cancellation;
        /// ReportProgress is called unconditionally, so the worker needs WorkerReportsProgress set.
        /// </summary>
        public static void FiltrarEventos_ListaEntradaSalida_Background(object sender, DoWorkEventArgs e)
        {
            CArgumentoFiltro arg = (CArgumentoFiltro)e.Argument;
            DateTime HoraIni = arg.HoraIni;
            DateTime HoraFin = arg.HoraFin; 
            List<CReader> lectoras_entrada = arg.lectoras_entrada;
            List<CReader> lectoras_salida = arg.lectoras_salida;
            (sender as BackgroundWorker).ReportProgress(0, "Consultando servidor...");

            //filtropara asegurarnos que la hora inicial y final estén ordenadas...
            DateTime d;
            if (HoraIni > HoraFin)
            {
                d = HoraIni;
                HoraIni = HoraFin;
                HoraFin = d;
            }


            // An exception thrown here ends the DoWork run and, as BackgroundWorker does, reaches
            // the RunWorkerCompleted handler through its Error property.
            if ((lectoras_entrada == null) || (lectoras_salida == null))
            {
                throw new ArgumentNullException("Lista de lectoras", "La lista de lectoras no puede estar vacía"); 
            }

            if (lectoras_entrada.Count == 0 || lectoras_salida.Count == 0)
            {
                throw new ArgumentNullException("Lista de lectoras", "La lista de lectoras no puede estar vacía");
            }
            LimpiarChecadas(HoraIni, HoraFin);
            NoExisten.Clear();
            // The count lives in the shared static field rather than a local, so it still holds
            // its value after the handler returns.
            cuenta_eventos = 0;
            //filtramos eventos de la lectora...
            DateTime ini = TimeZone.CurrentTimeZone.ToUniversalTime(HoraIni);
            DateTime fin = TimeZone.CurrentTimeZone.ToUniversalTime(HoraFin).Date.AddDays(1);

            //ahora creamos la sentencia dinámica para buscar los eventos
            //(events.machine = <panel>) and (events.devid = <readerid>)
            string lectoras = "";

            for (int i = 0; i < lectoras_entrada.Count; i++)
            {
                lectoras = lectoras + "((events.machine = " + lectoras_entrada[i].panelid.ToString() + ") and (events.devid = " + lectoras_entrada[i].readerid.ToString() + "))";
                lectoras = lectoras + " or ";
            }

            for (int i = 0; i < lectoras_salida.Count; i++)
            {
                lectoras = lectoras + "((events.machine = " + lectoras_salida[i].panelid.ToString() + ") and (events.devid = " + lectoras_salida[i].readerid.ToString() + "))";
                if (i < lectoras_salida.Count - 1)
                {
                    lectoras = lectoras + " or ";                    
                }//no ponemos el "or" se acaba la secuencia
            }

            //este parentesis engloba todo lo anterior...
            lectoras = "(" + lectoras + ")";

            //agregamos lista de usuarios, si esta esta activa...
            string strListaEmp = "";
            if(STRING_EMP_LIST != "")
                strListaEmp = " AND EVENTS.EMPID IN (" + STRING_EMP_LIST + ")";

            sqlCmd.CommandText = string.Format("select events.serialnum, events.event_time_utc as eventime, events.eventtype, eventype.evtdescr as evento,events.empid,events.cardnum,emp.firstname,emp.lastname,events.cardnum,udfemp.dept,events.devid,events.machine from " +
                               " events inner join udfemp on udfemp.id = events.empid inner join eventype on events.eventtype = eventype.evtypeid inner join emp on emp.id = events.empid where events.eventtype <> 4 and " +
                               "events.event_time_utc>='{0}' and events.event_time_utc<'{1}' and " + lectoras + strListaEmp + "order by events.serialnum", ini.ToString(formatoFecha), fin.ToString(formatoFecha));
            
            sqlDR.Close();
            // The query runs before the first progress report, and cancellation is only checked
            // per row, so a cancel request during the query or on an empty result is not acted on.
            sqlDR = sqlCmd.ExecuteReader();

            (sender as BackgroundWorker).ReportProgress(100, "Consulta correcta.");
            int emp_id;
            long CARDNUM;
            int DEVID;
            int MACHINE;
            bool entrada;
            while (sqlDR.Read())
            {
                emp_id = (int)sqlDR["EMPID"];
                CARDNUM = (long)sqlDR["CARDNUM"];
                DEVID = (short)sqlDR["DEVID"];
                MACHINE = (short)sqlDR["MACHINE"];
                entrada = false;
                for (int i = 0; i < lectoras_entrada.Count; i++)
                {
                    if ((lectoras_entrada[i].readerid == DEVID) && (lectoras_entrada[i].panelid == MACHINE))
                    {
                        entrada = true;
                        break;
                    }
                }
                if (EmpDic.ContainsKey(emp_id))
                {
                    if (entrada)
                        EmpList[EmpDic[emp_id]].AgregarEntrada((DateTime)sqlDR["EVENTIME"]);
                    else
                        EmpList[EmpDic[emp_id]].AgregarSalida((DateTime)sqlDR["EVENTIME"]);
                }
                else
                {
                    NoExisten.Add(CARDNUM);
                }
                cuenta_eventos++;
                // Reports every 10 rows for the first 999 as cuenta_eventos / 10 percent: row 250
                // reports 25 and row 990 reports 99; from row 1000 on nothing is reported until
                // the final message.
                if (cuenta_eventos < 1000)
                {
                    if (cuenta_eventos % 10 == 0)
                        //PARA QUE SE PUEDA DETENER EL PROCESO EN MITAD DE LA CARGA Y NO ESTORBAR!
                        (sender as BackgroundWorker).ReportProgress(cuenta_eventos / 10, "Cargando " + cuenta_eventos.ToString() + "...");
                }
                // Cancellation is checked after every row. On cancel the count is set to 0, the
                // lists keep the rows loaded so far, the reader is closed and the run is marked as
                // cancelled.
                if ((sender as BackgroundWorker).CancellationPending)
                {
                    cuenta_eventos = 0;
                    sqlDR.Close();
                    e.Cancel = true;
                    (sender as BackgroundWorker).ReportProgress(100, "Cancelado.");
                    return;
                }               
            }
            // On completion reports 100 with the total number of rows read.
            sqlDR.Close();
            (sender as BackgroundWorker).ReportProgress(100, "Datos cargados: " + cuenta_eventos.ToString());
        }
    }
}

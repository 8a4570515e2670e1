using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Deployment.Application; //Para obtener versión de la aplicación. Agregada referencia en proyecto: "System.Deployment.dll"
using System.Management;

namespace VALLALIX
{
    class CDalravikLicense
    {
        /// <summary>
        /// Both tables are disjoint, so the first character of an identifier tells its format. A
        /// character from consonantes34 marks the MAC format and one from vocales16 marks the CPU
        /// format. vocales16 has exactly 16 entries, so one vowel encodes one nibble.
        /// </summary>
        static char[] vocales16 = new char[] 
        {'E','I','A','O','y','w','U','Y','e','i','o','u','W','h','a','H'};
        static char[] consonantes34 = new char[] 
        {'m','N','G','z','X','C','J','K','j','k','r','s','f','l','P','B','x','Z','b','D','n','M','p','t','V','c','L','R','S','d','g','v','F','T'};
        static char[] digitos = new char[]
        {'Q','1','2','3','4','5','6','7','8','9'} ;
        //Nibble alto de byte de clave
        private static char [] NIB_H=new char[] 
        {'d','u','L','U','f','y','B','j','Z','m','H','K','q','e','E','w'};
        //Nibble bajo de byte de clave
        private static char[] NIB_L = new char[] 
        {'z','A','c','X','g','a','i','p','T','O','v','r','b','S','N','h'};
        
/// <summary>
/// Returns the first matching index, or -1 when c is absent.
/// </summary>
static int int_charray(char c, char []ca)
{
	for (int p=0;p<ca.Length;p++)
    	 if(c==ca[p] ) return p;
	return -1;
}
static bool esta_en_chararray(char c, char[] ca)
{
    return int_charray(c, ca) >= 0;
}

static bool esvocal16(char c) {
    return CDalravikLicense.esta_en_chararray(c, CDalravikLicense.vocales16);
}


static bool esconsonante34(char c) {
    return CDalravikLicense.esta_en_chararray(c, CDalravikLicense.consonantes34);
}

public static int CuentaTarjetasRed()
{
    NetworkInterface[] nics_ = NetworkInterface.GetAllNetworkInterfaces();
    return nics_.Length;
}
public static byte[] ObtenerMAC()
{
return ObtenerMAC(-1);
}

/// <summary>
/// An index outside 0..count-1, including -1, scans every interface and returns the first 6-byte
/// address. Returns an empty array when no interface has one. Any exception is rethrown as
/// InvalidOperationException and the original is dropped.
/// </summary>
public static byte[] ObtenerMAC(int  indice_tarjeta)
{
    try
    {
        NetworkInterface[] nics_ = NetworkInterface.GetAllNetworkInterfaces();

        if (nics_.Length > 0)
        {
            if (indice_tarjeta >= 0 && indice_tarjeta < nics_.Length)
            {
                NetworkInterface nic_ = nics_[indice_tarjeta];
                byte[] rc_ = nic_.GetPhysicalAddress().GetAddressBytes();
                if (rc_.Length == 6) //Si es una tarjeta de red ethernet, está formada de 6 bytes
                {
                    return rc_;
                }
            }
            else
            {
                foreach (NetworkInterface nic_ in nics_)
                {
                    byte[] rc_ = nic_.GetPhysicalAddress().GetAddressBytes();
                    if (rc_.Length == 6) //Si es una tarjeta de red ethernet, está formada de 6 bytes
                    {
                        return rc_;
                    }
                }
            }
        }
		return new byte[0];
    }
    catch (Exception e)
    {
        throw new InvalidOperationException("No se pudo completar la detección de sistema.");
    }
}

/// <summary>
/// Layout: char 0 is a consonant (MAC format) and char 1 is a vowel when interface 0 gave the MAC.
/// Chars 2-3 are the interface count, char 4 is the MAC length, then '-' and two characters per MAC
/// byte.
/// </summary>
public static string CodificarIdentificador(string producto)
{
int cuenta=CuentaTarjetasRed() ;
bool mac_ok=true;
byte [] mac_address=ObtenerMAC(0);
System.Random rnd=new Random();


// When interface 0 has no 6-byte address, the first interface that has one is used. If none does,
// mac_address stays empty and char 4 becomes consonantes34[0], which the decoder reads as "no
// identification".
if(mac_address.Length!=6)
	{
	//Si la primera tarjeta de red no sirve, tomará la primera tarjeta que contenga una MAC address de 6 bytes
	mac_address=ObtenerMAC(-1) ;
	mac_ok=false;
	}

string key="";


key+=CDalravikLicense.consonantes34[rnd.Next(0,consonantes34.Length)];
//este primero es origen de la MAC
if(mac_ok) 	key+=CDalravikLicense.vocales16[rnd.Next(0,vocales16.Length)];
else	key+=CDalravikLicense.consonantes34[rnd.Next(0,consonantes34.Length)];

//con este segundo estamos codificando "cuenta" en consonantes34[10 valores]+vocales16
if(cuenta>99) key+="00";
else
	{
	// Example: cuenta=23 gives decena 2, so consonant index 2, 12 or 22 (the decoder takes %10).
	// The units digit gives vocales16[3]. The highest index is 2*10+9=29, inside the 34 entries.
	int unidad=cuenta%10,decena=cuenta/10;
    key =key+CDalravikLicense.consonantes34[rnd.Next(0,3)*10+decena];
    key =key+CDalravikLicense.vocales16[unidad];
	}


//ahora mete la longitud de la MAC/ID usada, en consonantes34 o vocales16
if(mac_address.Length<CDalravikLicense.consonantes34.Length)
	key+=CDalravikLicense.consonantes34[mac_address.Length];
else	key+=CDalravikLicense.vocales16[rnd.Next(vocales16.Length)];
key=key+'-';

//codificar MAC address
if(mac_address.Length<6 || mac_address.Length> consonantes34.Length)
	{
    for (int i = 0; i < 6; i++)
        {
		int n=rnd.Next(16);
		int uni=rnd.Next(16);
        key = key+CDalravikLicense.consonantes34[n];
        key = key+CDalravikLicense.vocales16[uni];
        }   
	}
else
for (int i = 0; i < mac_address.Length; i++)
    {
    // Example: byte 0xA7 gives dec 10, encoded as consonant index 10 or 26, and uni 7 as
    // vocales16[7]. The random 0/16 offset is removed by %16 when decoding, and 16+15=31 stays
    // below 34.
    int dec=mac_address[i]/16;
    int uni=mac_address[i]%16;
    key = key+CDalravikLicense.consonantes34[rnd.Next(0,2)*16+dec];
    key = key+CDalravikLicense.vocales16[uni];
    }
return key+"-"+producto+"-V"+ObtenerVersionStr() ;
}

/// <summary>
/// Devuelve un string con el formato xx-xxxxxxxxxxxxxxxxxxxx-producto-VMayor.menor.build.revision
/// xx-xxxxxxxxxxxxxxxxxxxx determina la clave, que consta de caracteres Base34 y Base16
/// </summary>
/// <param name="producto"></param>codigo del producto para el cual queremos esta clave
/// <returns></returns>
public static string CodificarIdentificadorCPU(string producto)
{
bool id_ok=true;
byte [] id_=obtenerCPU();
if (id_ == null) return "";

System.Random rnd=new Random();


// From here on id_ always has 8 bytes. An identifier of another length becomes eight zero bytes,
// and id_ok=false puts a vowel at char 4 so the decoder reports no identification.
if(id_.Length!=8)
	{
    id_ = new byte[8];
	id_ok=false;
	}

string key="";


key+=CDalravikLicense.vocales16[rnd.Next(0,vocales16.Length)];
//este primero indica si es CPU
//Si el último byte CPU es menor que 128, ponemos vocal16 en key[1]
//de lo contrario, ponemos consonante34
byte key_8=0;
if (id_.Length == 8) key_8 = id_[7];
else key_8 = (byte)(rnd.Next(0, 256));
if(key_8<128) 	key += CDalravikLicense.vocales16[rnd.Next(0, vocales16.Length)];
else	key += CDalravikLicense.consonantes34[rnd.Next(0, consonantes34.Length)];

key_8 = (byte)(key_8 & 0x7f);
// NIB_L carries the high part and NIB_H the low nibble here, the reverse of CalcularClave.
// DecodificarIdentificadorCPU reads them in this same order.
key += NIB_L[key_8>> 4];
key += NIB_H[key_8 & 15];
if (id_ok) key+=CDalravikLicense.consonantes34[rnd.Next(0,consonantes34.Length)];
else	key+=CDalravikLicense.vocales16[rnd.Next(0,vocales16.Length)];

key=key+'-';
if(id_.Length!=8)
	{
    for (int i = 0; i < 7; i++)
        {
		int n=rnd.Next(16);
		int uni=rnd.Next(16);
        key = key+CDalravikLicense.consonantes34[n];
        key = key+CDalravikLicense.vocales16[uni];
        }   
	}
else
for (int i = 0; i < 7; i++)
    {
    int dec=id_[i]/16;
    int uni=id_[i]%16;
    key = key+CDalravikLicense.consonantes34[rnd.Next(0,2)*16+dec];
    key = key+CDalravikLicense.vocales16[uni];
    }
return key+"-"+producto+"-V"+ObtenerVersionStr() ;
}

/// <summary>
/// Función que dada una clave, nos devuelve si es correcta, la tarjeta MAC address, su cuenta y parámetros de entrada necesarios
/// para el calculo de la fecha de vencimiento
/// 1) Si s[0]=consonante34, llama a DecodificarIdentificadorMAC, gestiona el identificador de aplicación y las tarjetas MAC soportadas
/// 2) Si s[0]=vocal16, llama a DecodificarIdentificadorCPU, gestiona el identificador de aplicación y el CPU Id del sistema
/// </summary>
/// <param name="s">string (in) xx-xxxxxxxxxxxxxxxxxxxx-productoid-Vmayor.menor.build.revion Clave a decodificar</param>
/// <param name="mac">byte[] (out) MAC address de la tarjeta de red con que se ha creado s. mac[0] es el byte más significativo</param>
/// <param name="cuenta">int (out) cuenta de tarjetas de red en el sistema</param>
/// <param name="usar_indice_0">bool (out) true: usar ObtenerMAC(0) | false: usar ObtenerMAC() </param>
/// <param name="producto">string (out) identificador del producto</param>
/// <param name="version">string (out) versión del producto</param>
/// <returns>información de decodificación</returns>
public static string DecodificarIdentificador(string s, ref byte[] mac, ref int cuenta, ref bool usar_indice_0, ref string producto, ref string version)
{
// Outputs are reset first so every error return leaves mac empty and cuenta at 0. On the CPU path
// usar_indice_0 receives the cpu_correcto flag and cuenta stays 0.
cuenta=0;
usar_indice_0=false;
int ident=0;
string rc="";
mac = new byte[0] ;

try
{
    char[] s_ = s.ToCharArray();
    if (esta_en_chararray(s_[0], consonantes34)) 
        return DecodificarIdentificadorMAC(s, ref mac, ref cuenta, ref usar_indice_0, ref producto, ref version);
    if (esta_en_chararray(s_[0], vocales16)) 
        return DecodificarIdentificadorCPU(s, ref mac, ref usar_indice_0, ref producto, ref version);
    rc = "Error en la clave";        
    return rc;
}
catch(Exception e)
	{
    // An empty s fails at s_[0] and lands here.
    rc=rc+" Error en la clave";        
    return rc;
	}

}

/// <summary>
/// Función que dada una clave de formato MAC, nos devuelve si es correcta, la tarjeta MAC address, su cuenta y parámetros de entrada necesarios
/// para el calculo de la fecha de vencimiento
/// </summary>
/// <param name="s">string (in) xx-xxxxxxxxxxxxxxxxxxxx-productoid-Vmayor.menor.build.revion Clave a decodificar</param>
/// <param name="mac">byte[] (out) MAC address de la tarjeta de red con que se ha creado s. mac[0] es el byte más significativo</param>
/// <param name="cuenta">int (out) cuenta de tarjetas de red en el sistema</param>
/// <param name="usar_indice_0">bool (out) true: usar ObtenerMAC(0) | false: usar ObtenerMAC() </param>
/// <param name="producto">string (out) identificador del producto</param>
/// <param name="version">string (out) versión del producto</param>
/// <returns>información de decodificación</returns>
public static string DecodificarIdentificadorMAC(string s, ref byte[] mac, ref int cuenta, ref bool usar_indice_0, ref string producto, ref string version)
{
cuenta=0;
usar_indice_0=false;
int ident=0;
string rc="";
int idx=0;
mac = new byte[0] ;

try
{
    // Exactly four dash-separated tokens are required, so the product code cannot contain '-'. The
    // version token keeps its leading 'V'.
    string[] toks = s.Split('-');
    if (toks.Length != 4)
    {
        return "Error en la clave. Formato.";
    }

    s = toks[0] + '-' + toks[1];
    producto  = toks[2];
    version  = toks[3];

    char[] s_ = s.ToCharArray();

    if (!esta_en_chararray(s_[idx++], CDalravikLicense.consonantes34)) return rc = "Error en la clave "+idx;
    if (esta_en_chararray(s_[idx], CDalravikLicense.vocales16)) usar_indice_0 = true;
    else if (esta_en_chararray(s_[idx], CDalravikLicense.consonantes34)) usar_indice_0 = false;
    else return rc = "Error en la clave " + idx;
    idx++;
    
    if (usar_indice_0) rc = "Usando tarjeta[0/";
    else rc = "Usando tarjeta[?/";
    if (s_[idx] == '0' && s_[idx + 1] == '0')
    {
        rc = rc + "99+]";
        cuenta = 100;
    }
    else if (esta_en_chararray(s_[idx], consonantes34) && esta_en_chararray(s_[idx + 1], vocales16))
    {
        cuenta = int_charray(s_[idx++], consonantes34) % 10;
        cuenta = cuenta * 10 + int_charray(s_[idx++], vocales16);
        rc = rc + cuenta.ToString() + "]";
    }
    else return rc = rc+" Error en clave "+idx ;

    // The consonant index is the byte count written by CodificarIdentificador. Index 0 or a vowel
    // means no bytes follow.
    if (esta_en_chararray(s_[idx], CDalravikLicense.consonantes34)) ident = int_charray(s_[idx], CDalravikLicense.consonantes34) ;
	else if (esta_en_chararray(s_[idx], CDalravikLicense.vocales16)) ident=1000;
	else return rc= rc+" Error en clave "+idx ;
	if(ident==0 || ident==1000)
		{
		rc=rc+" | Sin identificacion.";
        idx++;
		}
	else
		{
		rc = rc + " ID[" + ident.ToString() + "] ";
        idx++ ;
		}
	
	
// Reading past the end of a short key throws IndexOutOfRangeException, which the handler below
// turns into an error text.
if(s_[idx]!='-') return rc= rc+" Error en clave - "+idx ;
idx++;
	
	
	
	if(ident==0 || ident==1000)
		rc=rc+" --- ";
	else
		{
    mac = new byte[ident];
    for (int i = 0; i < ident; i++)
        {
        if (esta_en_chararray(s_[idx+i*2], CDalravikLicense.consonantes34) && esta_en_chararray(s_[idx+i*2+1], CDalravikLicense.vocales16))
            {
            int dec = int_charray(s_[idx+i*2], CDalravikLicense.consonantes34)%16;
            int uni = int_charray(s_[idx + i * 2 + 1], CDalravikLicense.vocales16);

            int byte_str = dec * 16 + uni;
            rc = rc + byte_str.ToString("X") + " ";
            mac[i] = (byte)byte_str;
            }
        else
            {
            mac = new byte[0];
            return rc = rc + " Error en clave " + idx;
            }
        }
		}	
	return rc;
	}
	catch(IndexOutOfRangeException excep)
	{
	return rc= rc+" Error en la clave " +idx;
	}
}




/// <summary>
/// Llamada por DecodificarIdentificador(). Función que dada una clave de formato CPU, nos devuelve si es correcta
/// y el identificador del CPU con que se ha creado
/// </summary>
/// <param name="s">string (in) xx-xxxxxxxxxxxxxxxxxxxx-productoid-Vmayor.menor.build.revion Clave a decodificar</param>
/// <param name="mac">byte[] (out) identificador del CPU con que se ha creado s (8 bytes)</param>
/// <param name="cpu_correcto">bool (out) se inicializa a false</param>
/// <param name="producto">string (out) identificador del producto</param>
/// <param name="version">string (out) versión del producto</param>
/// <returns>información de decodificación</returns>
public static string DecodificarIdentificadorCPU(string s, ref byte[] mac, ref bool cpu_correcto, ref string producto, ref string version)
{
cpu_correcto = false ;
int ident=0;
string rc="";
int idx=0;
mac = new byte[0] ;

try
{
    string[] toks = s.Split('-');
    if (toks.Length != 4)
    {
        return "Error en la clave. Formato.";
    }

    s = toks[0] + '-' + toks[1];
    producto = toks[2];
    version = toks[3];

    char[] s_ = s.ToCharArray();

    if (!esta_en_chararray(s_[idx++], CDalravikLicense.vocales16)) return rc = "Error en la clave " + idx;
    byte bits = 0;
    byte bit_cpu = 0;
    if (esta_en_chararray(s_[idx], CDalravikLicense.vocales16)) bit_cpu = 0;
    else if (esta_en_chararray(s_[idx], CDalravikLicense.consonantes34)) bit_cpu = 0x80;
    else return rc = "Error en la clave " + idx;
    idx++;
    
    if (bit_cpu == 0) rc = "Bit 7.8 = 0";
    else rc = "Bit 7.8 = 1";
    if (esta_en_chararray(s_[idx], CDalravikLicense.NIB_L) && esta_en_chararray(s_[idx+1], CDalravikLicense.NIB_H))
	{
	byte NIB_H,NIB_L;
	NIB_L = (byte)((byte)(CDalravikLicense.int_charray(s_[idx++],CDalravikLicense.NIB_L) )<< 4);
    NIB_H = (byte)(CDalravikLicense.int_charray(s_[idx++], CDalravikLicense.NIB_H));
    // Rebuilds byte 7. Example: NIB_L index 4, NIB_H index 5 and a consonant in char 1 give
    // 0x40|0x05|0x80 = 0xC5.
    bits=(byte)(NIB_L | NIB_H | bit_cpu);
    rc = rc + bits.ToString() + " ] ";
	}
    else return rc = rc +" Error en clave "+idx ;

    if (esta_en_chararray(s_[idx], CDalravikLicense.consonantes34)) ident = 8;
	else if (esta_en_chararray(s_[idx], CDalravikLicense.vocales16)) ident=1000;
	else return rc= rc+" Error en clave "+idx ;
	if(ident==0 || ident==1000)
		{
		rc=rc+" | Sin identificacion.";
        idx++;
		}
	else
		{
		rc = rc + " ID[" + ident.ToString() + "] ";
        idx++ ;
		}
	
	
if(s_[idx]!='-') return rc= rc+" Error en clave - "+idx ;
idx++;
	
	
	
	if(ident==0 || ident==1000)
		rc=rc+" --- ";
	else
		{
    mac = new byte[ident];
    // Byte 7 comes from the header; the loop fills bytes 0..6 only.
    mac[7] = bits;
    for (int i = 0; i < ident-1; i++)
        {
        if (esta_en_chararray(s_[idx+i*2], CDalravikLicense.consonantes34) && esta_en_chararray(s_[idx+i*2+1], CDalravikLicense.vocales16))
            {
            int dec = int_charray(s_[idx + i * 2], CDalravikLicense.consonantes34)%16;
            int uni = int_charray(s_[idx + i * 2 + 1], CDalravikLicense.vocales16);

            int byte_str = dec * 16 + uni;
            rc = rc + byte_str.ToString("X") + " ";
            mac[i] = (byte)byte_str;
            }
        else
            {
            mac = new byte[0];
            return rc = rc + " Error en clave " + idx;
            }
        }
		}
	return rc;
	}
	catch(IndexOutOfRangeException excep)
	{
	return rc= rc+" Error en la clave " +idx;
	}
}

/// <summary>
/// Mirrors CalcularClave and must change with it. version needs at least four bytes, and its bytes
/// 2 and 3 are zeroed in the caller's array.
/// </summary>
public static bool CalcularFechaVencimiento(string NombreLicencia, string Producto, string s, byte[] version, ref bool chksum_ok, ref DateTime fechavence, ref byte[] mac)
{
fechavence = new DateTime(2000, 1, 1);
char[] s_ = s.ToCharArray();
mac = new byte[6]; //MAC address

NombreLicencia = NombreLicencia + " " + Producto + " " + version[0] + version[1];

string[] parts = s.Split('-');
if (parts.Length != 4)
{
    return false;
}
// After removing the three dashes a key has 18 bytes at two characters each, so 36 characters.
s = parts[0] + parts[1] + parts[2] + parts[3];
//algoritmo chksum,bytes<18


if (s.Length != 36) return false;
s_ = s.ToCharArray();
byte[] key = new byte[18];
for (int i=0;i<18;i++)
	{
	byte nibH,nibL;
	int n=CDalravikLicense.int_charray(s_[i*2],NIB_H);
	nibH = (byte)n;
	int m= CDalravikLicense.int_charray(s_[i*2+1],NIB_L);
	nibL = (byte)m;
	key[i] = (byte)(( nibH<< 4) |( (nibL) & 0xf));
	}
byte chksum = key[1];
// 49 is the same seed as 0x31 in CalcularClave. key[1] must equal the XOR of the seed with the
// other 17 bytes.
byte ccheck = 49;
for (int i = 0; i < key.Length; i++)
    {
    if (i == 1) continue; //not included in checksum
    ccheck = (byte)(ccheck ^ key[i]);
    }

if (ccheck != chksum)
    return false;

version[2] = (Byte)(0);
version[3] = (Byte)(0);
byte version_serial = 153;
for (int i = 0; i < version.Length - 1; i++)
    version_serial = (byte)(version_serial ^ version[i]);

    byte NombreLong = (byte)(NombreLicencia.Split(' ').Length);


char[] name = NombreLicencia.ToCharArray();

// These are the masked bytes as stored in the key, not the original identifier.
mac[0] = (byte)key[4];
mac[1] = (byte)key[8];
mac[2] = (byte)key[6];
mac[3] = (byte)key[5];
mac[4] = (byte)key[10];
mac[5] = (byte)key[12];

byte mes_clave = (byte)key[3];

byte year_lo= (byte)((byte)(key[2]) ^ mac[1] ^ mac[5]);
byte year_hi=(byte)((byte)(key[15]) ^ mac[2] ^ mac[4]);
byte days=(byte)((byte)(key[14]) ^ version_serial ^ mac[3]);
// mes_clave (key[3]) is the serial_Version computed by CalcularClave from the unmasked identifier.
byte months=(byte)((byte)(key[9]) ^ 153 ^ mac[0] ^ mes_clave);

int year= year_hi*256+year_lo;

byte fechachksum = (byte)(year_lo ^ year_hi ^ days ^ months);
if (fechachksum != key[13]) return false;
byte version_chksum=(byte)(NombreLong ^ '\x99' ^ version[0] ^ mac[1]);
if (version_chksum != key[11]) return false;
byte nombre_chksum=(byte)(name[0] ^ '\x99'^ version[1]);
if (nombre_chksum != key[7]) return false;
// mac[4] was stored as original ^ NIB_L[4] ^ NombreLong. XORing both again recovers the original
// byte that CalcularClave fed into NChksum.
byte bytes_cpu = (byte)(mac[4] ^ CDalravikLicense.NIB_L[4] ^ NombreLong); 
byte len_licencia = (byte)(NombreLicencia.Length);
byte nombrelicencia_chksum = (byte)(153 ^ len_licencia ^ NombreLong ^ bytes_cpu);
for (int i = 0; i < len_licencia; i++)
    nombrelicencia_chksum ^= (byte)(name[i]);

if (nombrelicencia_chksum != key[0]) return false;

byte dif_version = (byte)(version[2] ^ nombrelicencia_chksum ^ '\x0c'^mes_clave);
if (dif_version != key[16]) return false;

// name always has at least three characters because " Producto Version" was appended above.
byte hash = (byte)(version[0] ^ name[1] ^ name[name.Length - 1] ^ name[name.Length - 2]^mes_clave);

if (hash != key[17]) return false;

// DateTime throws ArgumentOutOfRangeException when the decoded day or month is out of range, even
// though every checksum passed.
fechavence = new DateTime(year, months, days);
return true;
}



/// <summary>
/// Función que dado un objeto con los datos de una licencia codificada nos devuelve la clave correspondiente
/// </summary>
/// <param name="MACAddress_">byte[] MAC address (6 bytes) o identificador del CPU (8 bytes) para el que se crea la licencia</param>
/// <param name="Version_">byte[4] Versión del producto</param>
/// <param name="FechaVencimiento">DateTime Fecha de vencimiento de la licencia</param>
/// <param name="NombreLicencia">string Nombre del usuario de la licencia. Formato: Nombre y apellidos. No deben ser unicode-ni incluir guión "-"</param>
/// <param name="Producto">string Producto software del cual se crea la licencia</param>
/// <returns>La clave del usuario es un string del formato xxxxxxxx-xxxxxxxx-xxxxxxxx-xxxxxxxxxxxx</returns>
public static string CalcularClave(byte[] MACAddress_, byte[] Version_, DateTime FechaVencimiento, string NombreLicencia, string Producto)
{
byte[] Bytes = new byte[0];
return CalcularClave(MACAddress_, Version_, FechaVencimiento, NombreLicencia, Producto, ref Bytes) ;
}
/// <summary>
/// Any unusable input makes cpu true, and the key is then 18 random bytes (0..254) instead of an
/// encoded one. Bytes receives a copy of the 18 key bytes either way.
/// </summary>
public static string CalcularClave(byte[] MACAddress_, byte[] Version_, DateTime FechaVencimiento, string NombreLicencia, string Producto,ref byte[] Bytes)
{
bool cpu;


//comprobar entrada
cpu=false;


// Both inputs are copied so the masking below never alters the caller's arrays. Version_ needs at
// least four elements.
byte[] MACAddress = new byte[MACAddress_.Length];
byte[] Version = new byte[Version_.Length];


for (int i = 0; i < MACAddress_.Length; i++)
    MACAddress[i] = MACAddress_[i];
for (int i = 0; i < Version_.Length; i++)
    Version[i] = Version_[i];

Version[3] = 0; //always
Version[2] = 0; //always
        if(MACAddress.Length!=6 && MACAddress.Length!=8) cpu=true;

if(Version.Length!=4) cpu=true;
if(FechaVencimiento<new DateTime(2009, 8, 5)) cpu=true;
// The length of at least 5 guarantees name[0..3] for the masking loop.
if(NombreLicencia.Length<5 ) cpu=true;

NombreLicencia =
NombreLicencia+" "+Producto+" "+Version[0] + Version[1];

byte[] key = new byte[18];
for (int i=0;i<key.Length;i++)
	{
	key[i]=0;
	}

if (cpu)
	{
	System.Random rnd=new Random();
	for (int i=0;i<key.Length;i++)
		{
		key[i]=(byte)(rnd.Next(255));
		}
	}
else
	{
	// serial_Version and NChksum use the unmasked identifier, so they must be computed before the
	// masking loops. For an 8-byte CPU id, bytes 6 and 7 reach the key only through
	// serial_Version.
	byte serial_Version = (byte)0x99;
    bool zero_mac=true;
	for (int i=0;i<MACAddress.Length;i++)
        {
        if (MACAddress[i]!=0) zero_mac = false;

		serial_Version =(byte)( serial_Version ^ MACAddress[i]);
        }
    // An all-zero identifier yields an empty string instead of a key.
    if (zero_mac) //mac address todo a 0: error
        return "";

		byte Version_serial=(byte)0x99;
		for (int i=0;i<Version.Length-1;i++)
			Version_serial =(byte)( Version_serial ^ Version[i]);


		char[] name= NombreLicencia.ToCharArray();

		byte len_licencia = (byte)(NombreLicencia.Length);
		byte NombreLong = (byte)(NombreLicencia.Split(' ').Length);

		byte NChksum = (byte)('\x0099' ^ len_licencia ^ NombreLong ^ MACAddress[4]);
		for (int i = 0; i < len_licencia; i++)
			NChksum ^= (byte)(name[i]);

        for (int i = 0; i <= 3 ; i++)
            {
            MACAddress[i] = (byte)(MACAddress[i] ^ name[i] ^ (byte)'\x0099');
            }
        for (int i = 4; i <= 5 ; i++)
            {
            MACAddress[i] = (byte)(MACAddress[i] ^ (byte)NIB_L[i] ^ NombreLong);
            }

		int year=FechaVencimiento.Year;
		byte[] bytes_year = new byte[2];
        bytes_year[0] = (byte)(year&0xff);
        // Example: a year value of 0x0812 gives bytes_year 0x12 and 0x08.
        bytes_year[1] = (byte)((year&0xff00)>>8);

		byte days=(byte)FechaVencimiento.Day;
		byte months=(byte)FechaVencimiento.Month;
		byte YearLo = (byte)((byte)(bytes_year[0])^MACAddress[1]^MACAddress[5]);
		byte YearHi = (byte)((byte)(bytes_year[1])^MACAddress[2]^MACAddress[4]);
		byte DiaC = (byte)((byte)days^Version_serial^MACAddress[3]);
		byte MesC = (byte)((byte)months^(byte)0x99^((byte)MACAddress[0])^serial_Version);

		byte YearChksum = (byte)(bytes_year[0] ^ bytes_year[1] ^ days ^ months);
		byte VersionChksum = (byte)('\x0099' ^ NombreLong ^ Version[0]^MACAddress[1]);
		byte NombreChksum0 = (byte)(name[0] ^ '\x0099' ^ Version[1]);

		byte dif_version = (byte)(Version[2] ^ NChksum ^ '\x0c' ^ serial_Version);
		byte hash = (byte)(Version[0] ^ name[1] ^ name[name.Length - 1] ^ name[name.Length - 2]^serial_Version);
    // This byte order is read back index by index in CalcularFechaVencimiento; both methods must
    // change together.
    key[0] = NChksum;
    key[2] = YearLo;
    key[3] = serial_Version;
    key[4] = MACAddress[0];
    key[5] = MACAddress[3];
    key[6] = MACAddress[2];
    key[7]=NombreChksum0;
    key[8] = MACAddress[1];
    key[9] = MesC;
    key[10] = MACAddress[4];
    key[11] = VersionChksum;
    key[12] = MACAddress[5];
    key[13] = YearChksum;
    key[14] = DiaC;
    key[15] = YearHi;
    key[16] = dif_version;
    key[17] = hash;
        byte key1 = 0x31 ; //chksum of key
    for (int i = 0; i < key.Length; i++)
        {
        if (i == 1) continue; //not included in chksum
        key1 ^= key[i];
        }
    key[1] = (byte)(key1);
    }
Bytes = new byte[key.Length];
key.CopyTo(Bytes, 0);


string clave = "";
for (int i = 0; i < key.Length; i++)
    {
    // Each byte becomes NIB_H[high nibble] followed by NIB_L[low nibble]. A dash follows bytes 3,
    // 7 and 11, giving groups of 8-8-8-12 characters.
    int right_nibble = key[i] & 0xf;
    int left_nibble = (key[i] & 0xf0)>>4;
    clave += NIB_H[left_nibble];
    clave += NIB_L[right_nibble];
    if ((i + 1) % 4 == 0 && i < 15) clave += "-";
    }
return clave ;
}


/// <summary>
/// The CPU identifier is tried first, then every network interface.
/// </summary>
public static bool EsValido(string licencia, DateTime Fecha, string empresa, string producto)
{
if(EsValidoCPU(licencia,Fecha,empresa,producto)) 
	return true;
return EsValidoMAC(licencia,Fecha,empresa,producto);
}
public static bool EsValidoCPU(string licencia, DateTime Fecha, string empresa, string producto)
{
bool eq=false;
byte[] version = ObtenerVersion();
byte[]cpu=obtenerCPU();
if (cpu == null) return false;//no se pudo leer el identificador del CPU
// The key is recomputed with this same Fecha, so Fecha must be exactly the date the key was issued
// for. Only the date part matters because CalcularClave uses Year, Month and Day.
if (licencia==CDalravikLicense.CalcularClave(cpu,version,Fecha,empresa,producto))
    {
	
	if(Fecha < DateTime.Now) return false;//if date has expired
	return true;
	}
return false;
}
public static bool EsValidoMAC(string licencia, DateTime Fecha, string empresa, string producto)
{
int cuenta=CuentaTarjetasRed() ;
bool eq=false;
byte[] version = ObtenerVersion();
for (int vuelta=0;vuelta<cuenta;vuelta++)
    {
	// An interface without a 6-byte address returns an empty array, which CalcularClave answers
	// with random bytes.
	if(licencia==CDalravikLicense.CalcularClave(ObtenerMAC(vuelta), version,Fecha,empresa,producto))
		{
        eq = true;
		break;
		}
	}
if(eq ==false) return false;

if(Fecha < DateTime.Now) return false;//if date has expired
return true;
}


/// <summary>
/// Obtiene la versión de la aplicación. Siempre devuelve un array de bytes de longitud 4.
/// </summary>
/// <param name="v1">Byte a devolver si la aplicación no se ha desplegado por red</param>
/// <param name="v2">Byte a devolver si la aplicación no se ha desplegado por red</param>
/// <param name="v3">Byte a devolver si la aplicación no se ha desplegado por red</param>
/// <param name="v4">Byte a devolver si la aplicación no se ha desplegado por red</param>
/// <returns></returns>
public static byte[] ObtenerVersion()
{
return ObtenerVersion((byte)255, (byte)255, (byte)255, (byte)255);
}
/// <summary>
/// Each part is truncated to a byte. The fallback values are used when the application is not
/// network deployed or its deployment is invalid.
/// </summary>
public static byte[] ObtenerVersion(byte v1, byte v2, byte v3, byte v4)
{
try
	{
    ApplicationDeployment ad_ = null;
    byte[] rc = new byte[4];
    if (ApplicationDeployment.IsNetworkDeployed)
    {
        ad_ = ApplicationDeployment.CurrentDeployment;
        rc[0] = (byte)ad_.CurrentVersion.Major;
        rc[1] = (byte)ad_.CurrentVersion.Minor;
        rc[2] = (byte)ad_.CurrentVersion.Build;
        rc[3] = (byte)ad_.CurrentVersion.Revision;
    }
    else
    {
        rc[0] = v1;
        rc[1] = v2;
        rc[2] = v3;
        rc[3] = v4;
    }
    return rc;
	}
catch (global::System.Deployment.Application.InvalidDeploymentException)
	{
    byte[] rc = new byte[4];
    rc[0] = v1;
    rc[1] = v2;
    rc[2] = v3;
    rc[3] = v4;
    return rc;
	}
}

	public static string ObtenerVersionStr()
{
byte[] version= ObtenerVersion();
string rc="";
for(int i=0;i<version.Length;i++)
	{
	rc+=version[i];
	if(i<version.Length-1) rc=rc+".";
	}
return rc;
}

/// <summary>
/// The first character (the 'V' of the key) is dropped. Any token outside 0..255, a non-number or a
/// count other than four gives an empty array.
/// </summary>
public static byte[] version_str2array(string strVersion)
{
byte[] num8 = new byte[4];
    string str2 = strVersion;
    if (str2.Length > 0)
    {
        str2 = str2.Remove(0, 1);
        string[] strArray = str2.Split(new char[] { '.' });
        if (strArray.Length == 4)
        {
            try
            {
                for (int i = 0; i < 4; i++)
                {
                    num8[i] = byte.Parse(strArray[i]);
                }
                return num8;
            }
            catch (Exception)
            {
            }
        }
    }
    return new byte[0];
}

static byte []lastCPU=null;
public static void getProcessors(ref string[] Architecture, ref string[] Caption, ref string[] Family, ref string[] ProcessorId)
{
    try
    {
        ManagementClass mgmt = new ManagementClass("win32_processor");
        ManagementObjectCollection objCol = mgmt.GetInstances();
        Architecture = new string[objCol.Count];
        Caption = new string[objCol.Count];
        Family = new string[objCol.Count];
        ProcessorId = new string[objCol.Count];
        int i = 0;
        foreach (ManagementObject obj in objCol)
        {
            Architecture[i] = obj.Properties["Architecture"].Value.ToString();
            Caption[i] = obj.Properties["Caption"].Value.ToString();
            Family[i] = obj.Properties["Family"].Value.ToString();
            ProcessorId[i] = obj.Properties["ProcessorId"].Value.ToString();
            i++;
        }
    }
    catch (ManagementException e)
    {
        // WMI failures are rethrown as a plain Exception that carries only the message.
        throw new Exception("Error while querying for WMI data: " + e.Message);
    }
	return;
}

public static byte[] obtenerCPU()
{
    try
    {
        // Only the first processor's ProcessorId is used, and it is cached for the life of the
        // process.
        if (lastCPU == null)
        {
            ManagementClass mgmt = new ManagementClass("win32_processor");
            ManagementObjectCollection objCol = mgmt.GetInstances();
            if (objCol.Count < 1) return null;

            string[] ProcessorId = new string[objCol.Count];
            int i = 0;
            foreach (ManagementObject obj in objCol)
            {
                ProcessorId[i] = obj.Properties["ProcessorId"].Value.ToString();
                i++;
            }

            byte[] a = new byte[8];
            lastCPU = new byte[8];
            try
            {
                // Each pair of hex digits becomes one byte. An odd trailing digit is ignored. More
                // than 16 digits overflows a[7], and the catch below then returns the eight bytes
                // already filled.
                for (i = 0; i < ProcessorId[0].Length / 2; i++)
                {
                    string hexa_de_dos_digitos = ProcessorId[0].Substring(i * 2, 2);
                    a[i] = (byte)int.Parse(hexa_de_dos_digitos, System.Globalization.NumberStyles.AllowHexSpecifier);
                }

                a.CopyTo(lastCPU, 0);
                return a;
            }
            catch
            {
                return a;
            }
        }
        return lastCPU;
    }
    catch (ManagementException e)
    {
        // A missing ProcessorId value (null) ends here too, as null.
        return null;
    }
    catch (Exception ex)
    {
        return null;
    }
}
    }
}

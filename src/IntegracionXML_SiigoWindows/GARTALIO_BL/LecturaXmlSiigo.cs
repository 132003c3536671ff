using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace GARTALIO_BL
{
    public class LecturaXmlSiigo : ClsIntegracionLectura
    {
        private string _separador;

        private string _extension;

        public LecturaXmlSiigo(string cultura, string extension)
        {
            _separador = CultureInfo.GetCultureInfo(cultura).NumberFormat.NumberDecimalSeparator;
            _extension = extension;
        }

        public override void LeerArchivos()
        {
            foreach (string archivo in Directory.GetFiles(Ruta("rutaEntrada")))
            {
                // Case-sensitive suffix check; files with other endings stay in the folder
                // untouched
                if (!archivo.EndsWith(_extension))
                    continue;
                try
                {
                    //Cada hijo de la raiz es una linea del plano y los hijos de este sus campos
                    var lineas = XDocument.Load(archivo).Root.Elements()
                        .Select(linea => string.Join("\t", linea.Elements().Select(campo => Valor(campo.Value))));
                    // Load parses eagerly, so malformed XML throws before the output file is
                    // created
                    File.WriteAllLines(Path.Combine(Ruta("rutaSiigo"), Path.GetFileNameWithoutExtension(archivo) + ".txt"), lineas);
                }
                catch (XmlException)
                {
                    //Guarda aparte el archivo mal formado para no leerlo de nuevo
                    File.Copy(archivo, Path.ChangeExtension(archivo, ".err"), true);
                }
                // Reached only after success or XmlException; a failed write keeps the file for a
                // later pass
                File.Delete(archivo);
            }
        }

        /// <summary>
        /// Only invariant-format numbers change: "10.5" becomes "10,5" under a comma culture, "Cra.
        /// 7" stays as text
        /// </summary>
        private string Valor(string valor)
        {
            //Los numeros llevan el separador decimal de la cultura
            return double.TryParse(valor, NumberStyles.Float, CultureInfo.InvariantCulture, out _) ? valor.Replace(".", _separador) : valor;
        }

        /// <summary>
        /// Path.Combine returns the setting itself when it is absolute
        /// </summary>
        private static string Ruta(string clave)
        {
            //Las rutas relativas parten de la carpeta del servicio
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings[clave]);
        }
    }
}

// STAND-IN, not the real data service: stubs/SvcWcfBddScene4 replaces the SvcWcfBddScene4 data service, which
// is not part of this code, with a small in-memory one for the tests and the example. It keeps its tables in
// memory (the library's entity classes are its rows), seeded from Seed.xml, and answers over HTTPS (with the
// certificate that certificate.sh beside it makes), in Atom, the requests that System.Data.Services.Client
// sends: queries ($filter, $orderby, $top, $skip, $expand, /$count, key segments), inserts, MERGE and DELETE
// (also tunnelled through POST) and the service operations (Operations.cs). A missing key answers 404, a request it cannot read 400.
using System;
using System.Collections.Generic;
using System.Data.Services.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using SceneNG.SvcWcfBddSceneNg;

namespace SvcWcfBddScene4
{
    public class Service
    {
        private const string AtomNs = "http://www.w3.org/2005/Atom";
        private const string DataNs = "http://schemas.microsoft.com/ado/2007/08/dataservices";
        private const string MetadataNs = "http://schemas.microsoft.com/ado/2007/08/dataservices/metadata";

        /// <summary>
        /// Foreign key of each navigation property: on the row itself for a single row, on the related rows
        /// for a collection.
        /// </summary>
        private static readonly Dictionary<string, string> Links = new Dictionary<string, string>
        {
            { "Utilisateur.profil", "profils_idProfil" },
            { "Utilisateur.connexions", "utilisateurs_idUtilisateur" },
            { "Profil.relProfilsDroits", "profils_idProfil" },
            { "RelProfilDroit.droit", "tblrefdroit_idTblRefDroit" },
            { "DechargementSequence.enregistreur", "enregistreurs_idEnregistreur" },
            { "DechargementSequence.dechargementDemandes", "dechargementSequences_idDechargementSequence" },
            { "DechargementDemande.dechargementSequence", "dechargementSequences_idDechargementSequence" },
            { "DechargementDemande.enregistrement", "enregistrements_idEnregistrement" },
            { "DechargementDemande.enregistreur", "enregistreurs_idEnregistreur" },
            { "Enregistreur.equipement", "equipements_idEquipement" },
            { "Enregistreur.confEnregistreurs", "enregistreurs_idEnregistreur" },
            { "EtatEnregistreur.typeEchangeAvecEnregistreur", "typeEchange" },
            { "EtatEnregistreur.enregistreur", "enregistreurs_idEnregistreur" },
            { "EtatEnregistreur.etatsCameras", "etatsEnregistreurs_idEtatEnregistreur" },
            { "EtatEnregistreur.etatsMicros", "etatsEnregistreurs_idEtatEnregistreur" },
            { "EtatEnregistreur.images", "etatsEnregistreurs_idEtatEnregistreur" },
            { "Alarme.enregistreur", "enregistreurs_idEnregistreur" },
            { "Alarme.equipement", "equipements_idEquipement" },
            { "Enregistrement.dechargementDemandes", "enregistrements_idEnregistrement" },
        };

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _root;
        private readonly Dictionary<string, Type> _sets = new Dictionary<string, Type>();
        private readonly Dictionary<Type, List<object>> _rows = new Dictionary<Type, List<object>>();
        private readonly Operations _operations;

        public Service(int port, string seedFile)
        {
            _root = "https://localhost:" + port + "/SvcWcfBddScene4/SvcWcfBddScene4.svc/";
            foreach (Type type in typeof(SceneNgEntities).Assembly.GetTypes())
            {
                EntitySetAttribute set = (EntitySetAttribute)Attribute.GetCustomAttribute(type, typeof(EntitySetAttribute));
                DataServiceKeyAttribute key = (DataServiceKeyAttribute)Attribute.GetCustomAttribute(type, typeof(DataServiceKeyAttribute));
                if (set != null && key != null && key.KeyNames.Count == 1)
                {
                    _sets.Add(set.EntitySet, type);
                    _rows.Add(type, new List<object>());
                }
            }
            foreach (XElement element in XDocument.Load(seedFile).Root.Elements())
            {
                object row = Activator.CreateInstance(_sets[element.Name.LocalName]);
                foreach (XAttribute attribute in element.Attributes())
                {
                    PropertyInfo property = row.GetType().GetProperty(attribute.Name.LocalName);
                    property.SetValue(row, FromText(attribute.Value, property.PropertyType), null);
                }
                _rows[row.GetType()].Add(row);
            }
            _operations = new Operations(this);
            _listener.Prefixes.Add(_root);
        }

        public string Root
        {
            get { return _root; }
        }

        public void Start()
        {
            _listener.Start();
            Thread thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            _listener.Close();
        }

        #region Tables

        public IEnumerable<T> Table<T>()
        {
            return _rows[typeof(T)].Cast<T>();
        }

        /// <summary>
        /// Adds a row under the next free key.
        /// </summary>
        public void Insert(object row)
        {
            List<object> rows = _rows[row.GetType()];
            PropertyInfo key = KeyProperty(row.GetType());
            long next = rows.Count == 0 ? 1 : rows.Max(r => Convert.ToInt64(key.GetValue(r, null))) + 1;
            key.SetValue(row, Convert.ChangeType(next, key.PropertyType), null);
            rows.Add(row);
        }

        public void Remove(object row)
        {
            _rows[row.GetType()].Remove(row);
        }

        private static PropertyInfo KeyProperty(Type type)
        {
            DataServiceKeyAttribute key = (DataServiceKeyAttribute)Attribute.GetCustomAttribute(type, typeof(DataServiceKeyAttribute));
            return type.GetProperty(key.KeyNames[0]);
        }

        private static object KeyValue(object row)
        {
            return KeyProperty(row.GetType()).GetValue(row, null);
        }

        private static bool Same(object left, object right)
        {
            return left != null && right != null && ExpressionParser.CompareValues(left, right) == 0;
        }

        private IEnumerable<object> Related(object row, string navigation, out bool isCollection)
        {
            PropertyInfo property = row.GetType().GetProperty(navigation);
            string foreignKey;
            if (property == null || !Links.TryGetValue(row.GetType().Name + "." + navigation, out foreignKey))
                throw new FormatException("Unknown navigation property '" + navigation + "'.");
            isCollection = property.PropertyType.IsGenericType;
            Type target = isCollection ? property.PropertyType.GetGenericArguments()[0] : property.PropertyType;
            if (isCollection)
            {
                object key = KeyValue(row);
                return _rows[target].Where(r => Same(r.GetType().GetProperty(foreignKey).GetValue(r, null), key)).ToList();
            }
            object value = row.GetType().GetProperty(foreignKey).GetValue(row, null);
            return _rows[target].Where(r => Same(KeyValue(r), value)).ToList();
        }

        #endregion

        #region HTTP

        private class HttpError : Exception
        {
            public readonly HttpStatusCode Status;

            public HttpError(HttpStatusCode status, string message) : base(message)
            {
                Status = status;
            }
        }

        private void Run()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch
                {
                    return;
                }
                Handle(context);
            }
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            response.AddHeader("DataServiceVersion", "2.0;");
            string text;
            try
            {
                string raw = context.Request.RawUrl;
                int query = raw.IndexOf('?');
                string path = Uri.UnescapeDataString(query < 0 ? raw : raw.Substring(0, query)).Substring(new Uri(_root).AbsolutePath.Length);
                Dictionary<string, string> options = new Dictionary<string, string>();
                if (query >= 0)
                {
                    foreach (string pair in raw.Substring(query + 1).Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        int equal = pair.IndexOf('=');
                        options[Uri.UnescapeDataString(equal < 0 ? pair : pair.Substring(0, equal))] = equal < 0 ? "" : Uri.UnescapeDataString(pair.Substring(equal + 1));
                    }
                }
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                string method = context.Request.Headers["X-HTTP-Method"] ?? context.Request.HttpMethod;
                response.StatusCode = 200;
                response.ContentType = "application/atom+xml;charset=utf-8";
                text = Dispatch(method, path, options, body, response);
            }
            catch (Exception ex)
            {
                while (ex is TargetInvocationException && ex.InnerException != null)
                    ex = ex.InnerException;
                response.StatusCode = (int)(ex is HttpError ? ((HttpError)ex).Status
                                          : ex is KeyNotFoundException ? HttpStatusCode.NotFound : HttpStatusCode.BadRequest);
                response.ContentType = "application/xml";
                text = new XElement(XName.Get("error", MetadataNs), new XElement(XName.Get("code", MetadataNs), ""),
                                    new XElement(XName.Get("message", MetadataNs), ex.Message)).ToString();
            }
            try
            {
                if (text != null)
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(text);
                    response.ContentLength64 = bytes.Length;
                    response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                response.Close();
            }
            catch
            {
                // The client went away.
            }
        }

        private string Dispatch(string method, string path, Dictionary<string, string> options, string body, HttpListenerResponse response)
        {
            string[] segments = path.Split('/');
            Match match = Regex.Match(segments[0], @"^(\w+)(?:\((.*)\))?$");
            if (!match.Success)
                throw new HttpError(HttpStatusCode.NotFound, "Unknown resource '" + path + "'.");
            string name = match.Groups[1].Value;
            string key = match.Groups[2].Value;
            bool count = segments.Length > 1 && segments[1] == "$count";

            IEnumerable<object> rows;
            MethodInfo operation = typeof(Operations).GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (operation != null)
            {
                object[] arguments = operation.GetParameters().Select(p => Argument(options, p)).ToArray();
                object result = operation.Invoke(_operations, arguments);
                if (operation.ReturnType == typeof(void))
                {
                    response.StatusCode = 204;
                    return null;
                }
                if (!(result is IEnumerable<object>))
                {
                    if (!result.GetType().IsPrimitive)
                        return Document(w => WriteEntry(w, result, null));
                    response.ContentType = "application/xml;charset=utf-8";
                    return new XElement(XName.Get(name, DataNs), ToText(result)).ToString();
                }
                rows = (IEnumerable<object>)result;
            }
            else
            {
                Type type;
                if (!_sets.TryGetValue(name, out type))
                    throw new HttpError(HttpStatusCode.NotFound, "Unknown resource '" + name + "'.");
                rows = _rows[type];
                if (method == "POST" && key == "")
                {
                    object row = Activator.CreateInstance(type);
                    ReadEntry(body, row);
                    Insert(row);
                    response.StatusCode = 201;
                    response.AddHeader("Location", _root + EditLink(row));
                    return Document(w => WriteEntry(w, row, null));
                }
            }
            if (key != "")
            {
                object keyValue = ExpressionParser.Literal(key);
                object row = rows.FirstOrDefault(r => Same(KeyValue(r), keyValue));
                if (row == null)
                    throw new HttpError(HttpStatusCode.NotFound, "Resource not found for the segment '" + segments[0] + "'.");
                switch (method)
                {
                    case "GET":
                        Dictionary<string, object> expand = Expands(options);
                        return Document(w => WriteEntry(w, row, expand));
                    case "MERGE":
                    // In this stub PUT is handled like MERGE, so only the properties present in
                    // the body change. A WCF Data Services PUT instead replaces the whole entry
                    // and resets the properties the body leaves out.
                    case "PUT":
                        ReadEntry(body, row);
                        break;
                    case "DELETE":
                        Remove(row);
                        break;
                    default:
                        throw new HttpError(HttpStatusCode.MethodNotAllowed, "Method '" + method + "' not allowed.");
                }
                response.StatusCode = 204;
                return null;
            }
            if (method != "GET")
                throw new HttpError(HttpStatusCode.MethodNotAllowed, "Method '" + method + "' not allowed.");
            return Query(name, rows, options, count, response);
        }

        private static object Argument(Dictionary<string, string> options, ParameterInfo parameter)
        {
            string text;
            object value = options.TryGetValue(parameter.Name, out text) ? ExpressionParser.Literal(text) : null;
            Type type = Nullable.GetUnderlyingType(parameter.ParameterType) ?? parameter.ParameterType;
            if (value == null && type.IsValueType && type == parameter.ParameterType)
                throw new FormatException("Missing parameter '" + parameter.Name + "'.");
            return value == null ? null : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        private string Query(string name, IEnumerable<object> rows, Dictionary<string, string> options, bool count, HttpListenerResponse response)
        {
            string text;
            if (options.TryGetValue("$filter", out text))
            {
                Expression filter = ExpressionParser.Parse(text);
                rows = rows.Where(r => true.Equals(filter(r)));
            }
            List<object> list = rows.ToList();
            if (options.TryGetValue("$orderby", out text))
            {
                Comparison<object> order = (a, b) => 0;
                foreach (string part in text.Split(',').Reverse())
                {
                    string[] words = part.Trim().Split(' ');
                    int direction = words.Length > 1 && words[1] == "desc" ? -1 : 1;
                    Expression property = ExpressionParser.Parse(words[0]);
                    Comparison<object> next = order;
                    order = (a, b) =>
                    {
                        int c = direction * ExpressionParser.CompareValues(property(a), property(b));
                        return c != 0 ? c : next(a, b);
                    };
                }
                list = list.OrderBy(r => r, Comparer<object>.Create(order)).ToList();
            }
            if (options.TryGetValue("$skip", out text))
                list = list.Skip(int.Parse(text, CultureInfo.InvariantCulture)).ToList();
            if (options.TryGetValue("$top", out text))
                list = list.Take(int.Parse(text, CultureInfo.InvariantCulture)).ToList();
            if (count)
            {
                response.ContentType = "text/plain";
                return list.Count.ToString(CultureInfo.InvariantCulture);
            }
            Dictionary<string, object> expand = Expands(options);
            return Document(w => WriteFeed(w, name, list, expand));
        }

        /// <summary>
        /// The tree of the $expand paths, e.g. "profil,profil/relProfilsDroits".
        /// </summary>
        private static Dictionary<string, object> Expands(Dictionary<string, string> options)
        {
            Dictionary<string, object> tree = new Dictionary<string, object>();
            string text;
            if (options.TryGetValue("$expand", out text))
            {
                foreach (string path in text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    Dictionary<string, object> level = tree;
                    foreach (string navigation in path.Trim().Split('/'))
                    {
                        if (!level.ContainsKey(navigation))
                            level[navigation] = new Dictionary<string, object>();
                        level = (Dictionary<string, object>)level[navigation];
                    }
                }
            }
            return tree;
        }

        #endregion

        #region Atom

        private string Document(Action<XmlWriter> write)
        {
            StringBuilder text = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                write(writer);
            }
            return text.ToString();
        }

        private void WriteFeed(XmlWriter writer, string name, IEnumerable<object> rows, Dictionary<string, object> expand)
        {
            writer.WriteStartElement("feed", AtomNs);
            WriteNamespaces(writer);
            writer.WriteElementString("id", AtomNs, _root + name);
            writer.WriteElementString("title", AtomNs, name);
            writer.WriteElementString("updated", AtomNs, XmlConvert.ToString(DateTime.UtcNow, XmlDateTimeSerializationMode.Utc));
            foreach (object row in rows)
                WriteEntry(writer, row, expand);
            writer.WriteEndElement();
        }

        private void WriteNamespaces(XmlWriter writer)
        {
            if (writer.WriteState == WriteState.Element && writer.LookupPrefix(DataNs) == null)
            {
                writer.WriteAttributeString("xml", "base", null, _root);
                writer.WriteAttributeString("xmlns", "d", null, DataNs);
                writer.WriteAttributeString("xmlns", "m", null, MetadataNs);
            }
        }

        private string EditLink(object row)
        {
            string set = _sets.First(s => s.Value == row.GetType()).Key;
            return set + "(" + ToText(KeyValue(row)) + ")";
        }

        private void WriteEntry(XmlWriter writer, object row, Dictionary<string, object> expand)
        {
            string link = EditLink(row);
            writer.WriteStartElement("entry", AtomNs);
            WriteNamespaces(writer);
            writer.WriteElementString("id", AtomNs, _root + link);
            writer.WriteElementString("title", AtomNs, "");
            writer.WriteElementString("updated", AtomNs, XmlConvert.ToString(DateTime.UtcNow, XmlDateTimeSerializationMode.Utc));
            writer.WriteStartElement("author", AtomNs);
            writer.WriteElementString("name", AtomNs, "");
            writer.WriteEndElement();
            writer.WriteStartElement("link", AtomNs);
            writer.WriteAttributeString("rel", "edit");
            writer.WriteAttributeString("title", row.GetType().Name);
            writer.WriteAttributeString("href", link);
            writer.WriteEndElement();
            foreach (KeyValuePair<string, object> navigation in expand ?? new Dictionary<string, object>())
            {
                bool isCollection;
                IEnumerable<object> related = Related(row, navigation.Key, out isCollection);
                writer.WriteStartElement("link", AtomNs);
                writer.WriteAttributeString("rel", DataNs + "/related/" + navigation.Key);
                writer.WriteAttributeString("type", "application/atom+xml;type=" + (isCollection ? "feed" : "entry"));
                writer.WriteAttributeString("title", navigation.Key);
                writer.WriteAttributeString("href", link + "/" + navigation.Key);
                writer.WriteStartElement("inline", MetadataNs);
                if (isCollection)
                    WriteFeed(writer, link + "/" + navigation.Key, related, (Dictionary<string, object>)navigation.Value);
                else if (related.Any())
                    WriteEntry(writer, related.First(), (Dictionary<string, object>)navigation.Value);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteStartElement("content", AtomNs);
            writer.WriteAttributeString("type", "application/xml");
            writer.WriteStartElement("properties", MetadataNs);
            foreach (PropertyInfo property in ScalarProperties(row.GetType()))
            {
                object value = property.GetValue(row, null);
                writer.WriteStartElement(property.Name, DataNs);
                string edmType = EdmType(property.PropertyType);
                if (edmType != null)
                    writer.WriteAttributeString("type", MetadataNs, edmType);
                if (value == null)
                    writer.WriteAttributeString("null", MetadataNs, "true");
                else
                    writer.WriteString(ToText(value));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Copies the properties of an Atom entry sent by the client onto a row; those the row lacks are ignored.
        /// </summary>
        private static void ReadEntry(string body, object row)
        {
            XElement properties = XDocument.Parse(body).Descendants(XName.Get("properties", MetadataNs)).FirstOrDefault();
            if (properties == null)
                throw new FormatException("No properties in the entry.");
            foreach (XElement element in properties.Elements())
            {
                PropertyInfo property = row.GetType().GetProperty(element.Name.LocalName);
                if (property == null || !property.CanWrite)
                    continue;
                bool isNull = (string)element.Attribute(XName.Get("null", MetadataNs)) == "true";
                property.SetValue(row, isNull ? null : FromText(element.Value, property.PropertyType), null);
            }
        }

        private static IEnumerable<PropertyInfo> ScalarProperties(Type type)
        {
            return type.GetProperties().Where(p => p.CanWrite && (EdmType(p.PropertyType) != null || p.PropertyType == typeof(string))
                                                   && !p.IsDefined(typeof(DoNotSerializeAttribute), false));
        }

        private static string EdmType(Type type)
        {
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            if (t == typeof(sbyte)) return "Edm.SByte";
            if (t == typeof(int)) return "Edm.Int32";
            if (t == typeof(long)) return "Edm.Int64";
            if (t == typeof(decimal)) return "Edm.Decimal";
            if (t == typeof(bool)) return "Edm.Boolean";
            if (t == typeof(DateTime)) return "Edm.DateTime";
            return null;
        }

        private static string ToText(object value)
        {
            if (value is DateTime)
                return XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.RoundtripKind);
            if (value is bool)
                return (bool)value ? "true" : "false";
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static object FromText(string text, Type type)
        {
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            if (t == typeof(string))
                return text;
            if (t == typeof(DateTime))
                return XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
            if (t == typeof(bool))
                return XmlConvert.ToBoolean(text);
            return Convert.ChangeType(text, t, CultureInfo.InvariantCulture);
        }

        #endregion
    }
}

// Stand-in for the remote web service (/xulie/Service.asmx) that DAL.zaltevex.Service calls; the
// real one can't be had here. It listens on the HttpListener prefix given as its first argument
// (an address on this machine) and answers the client's three SOAP calls:
// - GetSelect and update are the licence server's serial-number calls, and it always refuses them:
//   GetSelect answers an empty table named as asked, update answers 0 rows.
// - IosGetSelect runs the query it is sent on the goods catalogue catalogue.db beside this program
//   (table goodsDetails) and returns the rows as the table named as asked.
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace ServiceStub
{
    static class Program
    {
        const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        const string Tempuri = "http://tempuri.org/";

        static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(args[0]);
            listener.Start();
            Console.WriteLine("listening on " + args[0]);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        static void Answer(HttpListenerContext context)
        {
            XmlDocument request = new XmlDocument();
            request.Load(context.Request.InputStream);
            XmlNode call = request.GetElementsByTagName("Body", Soap)[0].SelectSingleNode("*");
            string method = call.LocalName;
            MemoryStream body = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(body, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartElement("soap", "Envelope", Soap);
                w.WriteStartElement("soap", "Body", Soap);
                w.WriteStartElement(method + "Response", Tempuri);
                w.WriteStartElement(method + "Result", Tempuri);
                if (method == "update")
                {
                    w.WriteString("0");
                }
                else if (method == "GetSelect" || method == "IosGetSelect")
                {
                    DataSet ds = new DataSet();
                    DataTable table = ds.Tables.Add(call["tableName", Tempuri].InnerText);
                    if (method == "IosGetSelect")
                    {
                        using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "catalogue.db"))
                        {
                            new SQLiteDataAdapter(new SQLiteCommand(call["sql", Tempuri].InnerText, conn)).Fill(table);
                        }
                    }
                    ds.WriteXmlSchema(w);
                    ds.WriteXml(w, XmlWriteMode.DiffGram);
                }
                else
                {
                    throw new InvalidOperationException("unknown call " + method);
                }
                w.WriteEndDocument();
            }
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(body.ToArray(), 0, (int)body.Length);
        }
    }
}

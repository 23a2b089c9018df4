/*
 * Calls three operations of a SOAP web service over HTTP: two queries that send an SQL text and a
 * table name and get a DataSet back, and an update that sends SQL and gets an int back. The
 * constructor reads the service address from the DAL settings each time an instance is made, so a
 * changed setting affects only clients created afterwards.
 */
using System.Data;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace DAL.zaltevex
{
    /// <summary>
    /// SOAP client of the web service (serial numbers and goods catalogue); its address is the
    /// setting DAL_cn_zaltevex_www_Service.
    /// </summary>
    [WebServiceBinding(Name = "ServiceSoap", Namespace = "http://tempuri.org/")]
    public class Service : SoapHttpClientProtocol
    {
        public Service()
        {
            this.Url = global::DAL.Properties.Settings.Default.DAL_cn_zaltevex_www_Service;
        }

        [SoapDocumentMethod("http://tempuri.org/GetSelect", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetSelect(string sql, string tableName)
        {
            // The name passed to Invoke must match this method's name so its SOAP attribute is
            // found; element 0 of the reply holds the return value.
            object[] results = this.Invoke("GetSelect", new object[] { sql, tableName });
            return ((DataSet)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/IosGetSelect", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet IosGetSelect(string sql, string tableName)
        {
            object[] results = this.Invoke("IosGetSelect", new object[] { sql, tableName });
            return ((DataSet)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/update", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int update(string sql)
        {
            object[] results = this.Invoke("update", new object[] { sql });
            return ((int)(results[0]));
        }
    }
}

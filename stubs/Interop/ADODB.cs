// Stand-in for ADODB's interop assembly: the host's open ADO connection, of which the plug-in
// reads only the connection string.
namespace ADODB
{
    public class Connection
    {
        public string ConnectionString { get; set; }
    }
}

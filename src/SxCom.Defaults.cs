/*
 * Holds the default server name and port number shared by SxCom.
 */
namespace sxnet
{
    internal partial class SxCom
    {
        static int default_port = 3999;
        static string default_server = "localhost";
    }

}

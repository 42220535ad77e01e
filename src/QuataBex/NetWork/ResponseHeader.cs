/*
 * Holds the code and msg strings read from a server reply.
 */
namespace QuataBex.NetWork
{
    [System.Serializable]
    public class ResponseHeader
    {
        public string Code { get; set; }
        public string Msg { get; set; }
    }
}

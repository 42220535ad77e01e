/*
 * Serializable records for the session token with its user id, and for the phone-number and
 * password login pair.
 */
namespace QuataBex.NetWork
{
    [System.Serializable]
    public class LoginData
    {
        public string Token { get; set; }
        public string UserId { get; set; }
    }

    [System.Serializable]
    public class LoginParams
    {
        public string PhoneNumber { get; set; }
        public string Password { get; set; }
    }
}

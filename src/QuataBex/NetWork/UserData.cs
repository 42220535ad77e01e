/*
 * One leaderboard entry from the rank list's data array; Score stays a string.
 */
namespace QuataBex.NetWork
{
    [System.Serializable]
    public class UserData
    {
        public string Score { get; set; }
        public string UserName { get; set; }
    }
}

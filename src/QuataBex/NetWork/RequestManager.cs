namespace QuataBex.NetWork
{
    using System.Collections.Generic;

    /// <summary>
    /// 网络请求管理器，包括请求的参数封装，请求，数据解析和数据存储
    /// </summary>
    public class RequestManager : MonoSingleton<RequestManager>
    {
        /// <summary>
        /// 初始化网络模块
        /// </summary>
        public void Init()
        {
            // Loads saved login and auth data. This must run before any request singleton is
            // created, since those read the token at construction.
            Singleton<RuntimeData>.Instance.Init();
        }

        /// <summary>
        /// 注册
        /// </summary>
        /// <param name="phoneNumber">手机号</param>
        /// <param name="password">密码</param>
        /// <returns>成功（True）| 失败（False）</returns>
        public bool Register(string phoneNumber, string password)
        {
            return Singleton<RegisterRequest>.Instance.Register(phoneNumber, password);
        }

        /// <summary>
        /// 用户登录网络
        /// </summary>
        /// <param name="phoneNumber">手机号</param>
        /// <param name="password">密码</param>
        /// <returns>成功（True）| 失败（False）</returns>
        public bool Login(string phoneNumber, string password)
        {
            return Singleton<LoginRequest>.Instance.Login(phoneNumber, password);
        }

        /// <summary>
        /// 自动登录（token 解密后判断是否和之前保存的账号的信息吻合）
        /// </summary>
        /// <returns>成功（True）| 失败（False）</returns>
        public bool AutoLogin()
        {
            return Singleton<LoginRequest>.Instance.AutoLogin();
        }

        /// <summary>
        /// 更新玩家名字
        /// </summary>
        /// <param name="username">玩家名字</param>
        /// <returns>成功（True）| 失败（False）</returns>
        public bool UpdateUserName(string username)
        {
            return Singleton<UpdateUserNameRequest>.Instance.UpdateUserName(username);
        }

        /// <summary>
        /// 获取玩家名字
        /// </summary>
        /// <returns>返回玩家名字</returns>
        public string GetUsername()
        {
            // Returns a fixed placeholder name when the request fails.
            return Singleton<GetUsernameRequest>.Instance.GetUsername() ? Singleton<RuntimeData>.Instance.Username : "神秘用户";
        }

        /// <summary>
        /// 更新排行榜上的得分
        /// </summary>
        /// <param name="score">得分</param>
        /// <returns>成功（True）| 失败（False）</returns>
        public bool UpdateRankList(string score)
        {
            return Singleton<UpdateRankListRequest>.Instance.UpdateRankList(score);
        }

        /// <summary>
        /// 获取排行榜排行数据
        /// </summary>
        /// <returns>返回排行榜数据</returns>
        public List<UserData> GetRankList()
        {
            // The request's result is ignored. On failure this returns the previously fetched
            // list, or an empty one before any success.
            Singleton<GetRankListRequest>.Instance.GetRankList();
            return Singleton<GetRankListRequest>.Instance.userDatas;
        }

        /// <summary>
        /// 获取自己的排名
        /// </summary>
        /// <returns>返回排行榜位置信息</returns>
        public int GetRankNum()
        {
            Singleton<GetRankNumRequest>.Instance.GetRankNum();
            ///<remarks>
            /// +1 是因为 Server 在计算位置的时候返回的是 index ，而不是在排行榜上是第几名
            ///</remarks>
            return Singleton<GetRankNumRequest>.Instance.RankNum + 1;
        }

        /// <summary>
        /// 改变金币的数量
        /// </summary>
        /// <param name="goldNumberChange">金币的变化量（正数为增加，负数为减少）</param>
        /// <returns>成功（True）| 失败（False）</returns>
        public bool UpdateGoldNumber(int goldNumberChange)
        {
            return Singleton<UpdateGoldNumberRequest>.Instance.UpdateGoldNumber(goldNumberChange);
        }

        public int GetGoldNumber()
        {
            // Returns int.MinValue on failure, so check for it before showing the value.
            return Singleton<GetGoldNumberRequest>.Instance.GetGoldNumber();
        }
    }
}

/// <summary>
/// Login reply user; named only by the UserVo alias in VmItemStaple.
/// </summary>
public class InfoLogin
{
    public class InfoLoginUserinfo
    {
        public class InfoLoginUserinfoUser
        {
        }
    }
}

namespace nicoView2
{
    /// <summary>
    /// User kinds as bit flags (AppSetting.remoteOffPermitUser).
    /// </summary>
    public static class nico
    {
        public static class USER_TYPE
        {
            public const int NICOUNI = 2;
        }
    }
}

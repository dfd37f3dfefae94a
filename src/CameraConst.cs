namespace ZenmeVan
{
    /// <summary>
    /// Each module has an explicit number. Give a new module the next unused value so the existing
    /// numbers stay the same.
    /// </summary>
    internal enum CameraList
    {
        /// <summary>
        /// None is zero, so a CameraList field holds it until something assigns a module.
        /// </summary>
        None=0,
        Other=1,
        //关联的摄像头
        AG3820A11_S1_3ND =2,
        AG3820A11_S1_3ND_V_1_0_RT =3,
        AG3820A11_S1_3ND_V_1_0_RT_RIGHT=4,
        AG3820A11_S1_3ND_V_1_1_RT =5,
        AG3820A11_S1_3ND_V_1_1_RT_RIGHT=6,
        AV3850A22_SB_4B0 =7,
        AV5050A22_V_1_0 =8,
        DAP7_5M =9,
        DAP7_2084_0405 =10,
        HH_8M =11,
        UMLMU_2084_270D =12,
        MITFlash_5M =13,
        Fangtec_2M_M900P =14,
    }
    internal enum ECBufferEvent
    {
        /// <summary>
        /// 输入缓冲区等待可用空间
        /// </summary>
        ECBufferEvent_WaitInputBufferEmpty = 0,
        /// <summary>
        /// 输出缓冲区等待可用数据
        /// </summary>
        ECBufferEvent_WaitOutputBufferFull = 1,
        /// <summary>
        /// 清空输出缓冲区
        /// </summary>
        ECBufferEvent_CleanOutputBuffer = 2,        
    }
    /// <summary>
    /// Values 0 to 3 name which edge of the screen is on top; 4 and 5 say which way the screen
    /// faces.
    /// </summary>
    internal enum GSensor_Orientation
    {
        /// <summary>
        /// 屏幕方向左在上方
        /// </summary>
        Orientation_Left =0,
        /// <summary>
        /// 屏幕方向右在上方
        /// </summary>
        Orientation_Right =1,
        /// <summary>
        /// 屏幕方向为正向
        /// </summary>
        Orientation_Up =2,
        /// <summary>
        /// 屏幕方向为反向
        /// </summary>
        Orientation_Down =3,
        /// <summary>
        /// 屏幕朝向为正面
        /// </summary>
        Orientation_Top =4,
        /// <summary>
        /// 屏幕朝向为底面
        /// </summary>
        Orientation_Bottom = 5,
    }

}

/// <summary>
/// The state that button3_Click, the analysis threads, timer1_Tick, button2_Click and COB2TXT share.
/// </summary>
public static unsafe partial class Module1
{
    /// <summary>匹配度</summary>
    public static float shendu;
    public static int* checkedItems;
    public static int checkedItemsCount;
    /// <summary>3 while running, 2 when done, 1 when failed.</summary>
    public static int isAllSucess;
    public static int blockx, blocky, blockz;
    public static float startPointx, startPointy, startPointz;
    public static int dataThr1BlockCount, dataThr2BlockCount, dataThr3BlockCount, dataThr4BlockCount;
    public static int* dataThr1FacesPerBlock, dataThr2FacesPerBlock, dataThr3FacesPerBlock, dataThr4FacesPerBlock;
    public static int* CalcobDataThr1, CalcobDataThr2, CalcobDataThr3, CalcobDataThr4;
    public static int thread1ProcessedCount, thread2ProcessedCount, thread3ProcessedCount, thread4ProcessedCount;
    public static int codeStartTime, codeEndTime;
    public static int* c_dataThrFacesPerBlock;
}

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Enums
{
    /// <summary>
    /// Languages of the usage page, numbered as HPCountersWebHelper.LanguageIndex returns them:
    /// 1 Portuguese ("Imprimir"), 2 English ("Print"); 3 German, 4 French and 5 Italian follow.
    /// </summary>
    public enum HPSupportedLanguage
    {
        pt_BR = 1,

        en = 2
    }
}

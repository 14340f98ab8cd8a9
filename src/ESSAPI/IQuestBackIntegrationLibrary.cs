namespace IntegrationUtility.ESSAPI
{


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace = "https://integration.questback.com/2011/03", ConfigurationName = "ESSAPI.IQuestBackIntegrationLibrary")]
    public interface IQuestBackIntegrationLibrary
    {

        [System.ServiceModel.OperationContractAttribute()]
        IntegrationUtility.ESSAPI.RespondentList GetRespondentsData(IntegrationUtility.ESSAPI.UserInfo userInfo, IntegrationUtility.ESSAPI.QuestInfo questInfo, string delimiter, IntegrationUtility.ESSAPI.Paging paging);

        [System.ServiceModel.OperationContractAttribute()]
        string AddRespondentsData(IntegrationUtility.ESSAPI.UserInfo userInfo, IntegrationUtility.ESSAPI.QuestInfo questInfo, IntegrationUtility.ESSAPI.RespondentsData respondentsData, int languageId);

        [System.ServiceModel.OperationContractAttribute()]
        IntegrationUtility.ESSAPI.ReportExportInfo GetReportExport(IntegrationUtility.ESSAPI.UserInfo userInfo, IntegrationUtility.ESSAPI.QuestInfo questInfo, IntegrationUtility.ESSAPI.ResponseFilter filter, IntegrationUtility.ESSAPI.ReportExportSettings settings);
    }
}

namespace IntegrationUtility.ESSAPI
{


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class QuestBackIntegrationLibraryClient : System.ServiceModel.ClientBase<IntegrationUtility.ESSAPI.IQuestBackIntegrationLibrary>, IntegrationUtility.ESSAPI.IQuestBackIntegrationLibrary
    {

        public QuestBackIntegrationLibraryClient()
        {
        }

        public IntegrationUtility.ESSAPI.RespondentList GetRespondentsData(IntegrationUtility.ESSAPI.UserInfo userInfo, IntegrationUtility.ESSAPI.QuestInfo questInfo, string delimiter, IntegrationUtility.ESSAPI.Paging paging)
        {
            return base.Channel.GetRespondentsData(userInfo, questInfo, delimiter, paging);
        }

        public string AddRespondentsData(IntegrationUtility.ESSAPI.UserInfo userInfo, IntegrationUtility.ESSAPI.QuestInfo questInfo, IntegrationUtility.ESSAPI.RespondentsData respondentsData, int languageId)
        {
            return base.Channel.AddRespondentsData(userInfo, questInfo, respondentsData, languageId);
        }

        public IntegrationUtility.ESSAPI.ReportExportInfo GetReportExport(IntegrationUtility.ESSAPI.UserInfo userInfo, IntegrationUtility.ESSAPI.QuestInfo questInfo, IntegrationUtility.ESSAPI.ResponseFilter filter, IntegrationUtility.ESSAPI.ReportExportSettings settings)
        {
            return base.Channel.GetReportExport(userInfo, questInfo, filter, settings);
        }
    }
}

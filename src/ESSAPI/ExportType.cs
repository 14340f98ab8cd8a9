namespace IntegrationUtility.ESSAPI
{
    using System.Runtime.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ExportType", Namespace = "https://integration.questback.com/2011/03")]
    public enum ExportType : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        XLS = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CSV = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SPSS = 2,
    }
}

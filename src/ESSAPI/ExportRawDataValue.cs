namespace IntegrationUtility.ESSAPI
{
    using System.Runtime.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ExportRawDataValue", Namespace = "https://integration.questback.com/2011/03")]
    public enum ExportRawDataValue : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Numeric = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Text = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Weight = 2,
    }
}

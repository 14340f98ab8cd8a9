namespace IntegrationUtility.ESSAPI
{
    using System.Runtime.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "RespondentHeaderType", Namespace = "https://integration.questback.com/2011/03")]
    public enum RespondentHeaderType : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Text = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Numeric = 1,
    }
}

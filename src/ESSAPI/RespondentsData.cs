namespace IntegrationUtility.ESSAPI
{
    using System;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.ComponentModel;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "RespondentsData", Namespace = "https://integration.questback.com/2011/03")]
    [System.SerializableAttribute()]
    public class RespondentsData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private IntegrationUtility.ESSAPI.RespondentDataHeader[] RespondentDataHeaderField;

        private string[] RespondentDataField;

        private string DelimiterField;

        private bool AllowDuplicateField;

        private bool AddAsInviteeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DistributionPrioritizationField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public IntegrationUtility.ESSAPI.RespondentDataHeader[] RespondentDataHeader
        {
            get
            {
                return this.RespondentDataHeaderField;
            }
            set
            {
                if ((object.ReferenceEquals(this.RespondentDataHeaderField, value) != true))
                {
                    this.RespondentDataHeaderField = value;
                    this.RaisePropertyChanged("RespondentDataHeader");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 1)]
        public string[] RespondentData
        {
            get
            {
                return this.RespondentDataField;
            }
            set
            {
                if ((object.ReferenceEquals(this.RespondentDataField, value) != true))
                {
                    this.RespondentDataField = value;
                    this.RaisePropertyChanged("RespondentData");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 2)]
        public string Delimiter
        {
            get
            {
                return this.DelimiterField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DelimiterField, value) != true))
                {
                    this.DelimiterField = value;
                    this.RaisePropertyChanged("Delimiter");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 3)]
        public bool AllowDuplicate
        {
            get
            {
                return this.AllowDuplicateField;
            }
            set
            {
                if ((this.AllowDuplicateField.Equals(value) != true))
                {
                    this.AllowDuplicateField = value;
                    this.RaisePropertyChanged("AllowDuplicate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 4)]
        public bool AddAsInvitee
        {
            get
            {
                return this.AddAsInviteeField;
            }
            set
            {
                if ((this.AddAsInviteeField.Equals(value) != true))
                {
                    this.AddAsInviteeField = value;
                    this.RaisePropertyChanged("AddAsInvitee");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public string DistributionPrioritization
        {
            get
            {
                return this.DistributionPrioritizationField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DistributionPrioritizationField, value) != true))
                {
                    this.DistributionPrioritizationField = value;
                    this.RaisePropertyChanged("DistributionPrioritization");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

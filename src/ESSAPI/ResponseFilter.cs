namespace IntegrationUtility.ESSAPI
{
    using System;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.ComponentModel;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ResponseFilter", Namespace = "https://integration.questback.com/2011/03")]
    [System.SerializableAttribute()]
    public class ResponseFilter : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ContactIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MailAdressField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FromDateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ToDateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LastNDaysField;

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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ContactId
        {
            get
            {
                return this.ContactIdField;
            }
            set
            {
                if ((this.ContactIdField.Equals(value) != true))
                {
                    this.ContactIdField = value;
                    this.RaisePropertyChanged("ContactId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MailAdress
        {
            get
            {
                return this.MailAdressField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MailAdressField, value) != true))
                {
                    this.MailAdressField = value;
                    this.RaisePropertyChanged("MailAdress");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string FromDate
        {
            get
            {
                return this.FromDateField;
            }
            set
            {
                if ((object.ReferenceEquals(this.FromDateField, value) != true))
                {
                    this.FromDateField = value;
                    this.RaisePropertyChanged("FromDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public string ToDate
        {
            get
            {
                return this.ToDateField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ToDateField, value) != true))
                {
                    this.ToDateField = value;
                    this.RaisePropertyChanged("ToDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public int LastNDays
        {
            get
            {
                return this.LastNDaysField;
            }
            set
            {
                if ((this.LastNDaysField.Equals(value) != true))
                {
                    this.LastNDaysField = value;
                    this.RaisePropertyChanged("LastNDays");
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

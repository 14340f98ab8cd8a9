namespace IntegrationUtility.ESSAPI
{
    using System;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.ComponentModel;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "RespondentDataHeader", Namespace = "https://integration.questback.com/2011/03")]
    [System.SerializableAttribute()]
    public class RespondentDataHeader : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private string TitleField;

        private IntegrationUtility.ESSAPI.RespondentHeaderType TypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsEmailFieldField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsSmsFieldField;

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
        public string Title
        {
            get
            {
                return this.TitleField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TitleField, value) != true))
                {
                    this.TitleField = value;
                    this.RaisePropertyChanged("Title");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 1)]
        public IntegrationUtility.ESSAPI.RespondentHeaderType Type
        {
            get
            {
                return this.TypeField;
            }
            set
            {
                if ((this.TypeField.Equals(value) != true))
                {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public bool IsEmailField
        {
            get
            {
                return this.IsEmailFieldField;
            }
            set
            {
                if ((this.IsEmailFieldField.Equals(value) != true))
                {
                    this.IsEmailFieldField = value;
                    this.RaisePropertyChanged("IsEmailField");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public bool IsSmsField
        {
            get
            {
                return this.IsSmsFieldField;
            }
            set
            {
                if ((this.IsSmsFieldField.Equals(value) != true))
                {
                    this.IsSmsFieldField = value;
                    this.RaisePropertyChanged("IsSmsField");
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

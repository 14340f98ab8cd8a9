namespace IntegrationUtility.ESSAPI
{
    using System;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.ComponentModel;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "QuestInfo", Namespace = "https://integration.questback.com/2011/03")]
    [System.SerializableAttribute()]
    public class QuestInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private int QuestIdField;

        private string SecurityLockField;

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
        public int QuestId
        {
            get
            {
                return this.QuestIdField;
            }
            set
            {
                if ((this.QuestIdField.Equals(value) != true))
                {
                    this.QuestIdField = value;
                    this.RaisePropertyChanged("QuestId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string SecurityLock
        {
            get
            {
                return this.SecurityLockField;
            }
            set
            {
                if ((object.ReferenceEquals(this.SecurityLockField, value) != true))
                {
                    this.SecurityLockField = value;
                    this.RaisePropertyChanged("SecurityLock");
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

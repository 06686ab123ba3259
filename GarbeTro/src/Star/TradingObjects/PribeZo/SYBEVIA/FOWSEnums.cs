namespace Star.TradingObjects.PribeZo.SYBEVIA
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/star/fows")]
    public enum EnvironmentTypeEnum {
        
        /// <remarks/>
        Prod,
        
        /// <remarks/>
        Test,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/star/fows")]
    public enum ResponseTypeEnum {
        
        /// <remarks/>
        Success,
    }
}

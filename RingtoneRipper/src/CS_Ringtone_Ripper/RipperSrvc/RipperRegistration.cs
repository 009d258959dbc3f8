/*
 * Client for a SOAP web service that handles user registration and lookup, login, purchases,
 * statistic logging and file upload. Each operation has a blocking method plus a Begin/End pair.
 * All three forms hand their arguments to the inherited Invoke, BeginInvoke or EndInvoke. These
 * build a document/literal wrapped request from the SoapDocumentMethod attribute on the blocking
 * method and post it to Url. They return the response values as an object array whose first slot
 * holds the return value. Instances keep no state of their own beyond the inherited connection
 * settings such as Url.
 */
namespace CS_Ringtone_Ripper.RipperSrvc {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Web.Services.WebServiceBindingAttribute(Name="RipperRegistrationSoap", Namespace="http://mediasvc.example/")]
    public class RipperRegistration : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <remarks/>
        public RipperRegistration() {
            // Default endpoint. Callers may assign Url after construction to reach another server,
            // and every later call, blocking or asynchronous, posts there.
            this.Url = "http://mediasvc.example/wsripperV2/ripperregistration.asmx";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mediasvc.example/GetSiteID", RequestNamespace="http://mediasvc.example/", ResponseNamespace="http://mediasvc.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetSiteID() {
            // Invoke finds the operation by this name among the class's methods that carry
            // SoapDocumentMethodAttribute, so the string must match the method name exactly. An
            // empty argument array sends an empty wrapper element. The call blocks until the reply
            // arrives, and a SOAP fault is thrown as an exception instead of being returned.
            object[] results = this.Invoke("GetSiteID", new object[0]);
            // Slot 0 holds the operation's return element; the cast expects it to have been read
            // back as a string.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSiteID(System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking. The returned IAsyncResult must later be
            // passed to EndGetSiteID; callback runs once the response is in, and asyncState is
            // available on the result.
            return this.BeginInvoke("GetSiteID", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetSiteID(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the response has not arrived yet, and any fault or transport
            // error from the request is thrown here rather than from the Begin call.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mediasvc.example/RegisterUser_WebSrvc", RequestNamespace="http://mediasvc.example/", ResponseNamespace="http://mediasvc.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RegisterUser_WebSrvc(string MobileNumber) {
            // Arguments are packed in the method's parameter order, and each becomes a child
            // element named after its parameter inside the request wrapper.
            object[] results = this.Invoke("RegisterUser_WebSrvc", new object[] {
                        MobileNumber});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRegisterUser_WebSrvc(string MobileNumber, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RegisterUser_WebSrvc", new object[] {
                        MobileNumber}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndRegisterUser_WebSrvc(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mediasvc.example/GetUser_Web", RequestNamespace="http://mediasvc.example/", ResponseNamespace="http://mediasvc.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetUser_Web(string cellPhoneNumber) {
            object[] results = this.Invoke("GetUser_Web", new object[] {
                        cellPhoneNumber});
            // The int result is unboxed from slot 0, since the wrapped response element is read
            // back into the declared return type.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetUser_Web(string cellPhoneNumber, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUser_Web", new object[] {
                        cellPhoneNumber}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetUser_Web(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mediasvc.example/LogStatistic", RequestNamespace="http://mediasvc.example/", ResponseNamespace="http://mediasvc.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void LogStatistic(string cellPhoneNumber, int typeid, int Counter) {
            // No value is read back, but the call still blocks until the service replies, so a
            // fault surfaces as an exception.
            this.Invoke("LogStatistic", new object[] {
                        cellPhoneNumber,
                        typeid,
                        Counter});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLogStatistic(string cellPhoneNumber, int typeid, int Counter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LogStatistic", new object[] {
                        cellPhoneNumber,
                        typeid,
                        Counter}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndLogStatistic(System.IAsyncResult asyncResult) {
            // Completes the call only to observe its outcome; errors from the request are thrown
            // here.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mediasvc.example/Create_UserPurchase_WebSrvc", RequestNamespace="http://mediasvc.example/", ResponseNamespace="http://mediasvc.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Create_UserPurchase_WebSrvc(string MobileNumber, string TextPinCode) {
            // Both strings go out in this order as sibling elements, and the service's string
            // answer comes back in slot 0.
            object[] results = this.Invoke("Create_UserPurchase_WebSrvc", new object[] {
                        MobileNumber,
                        TextPinCode});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreate_UserPurchase_WebSrvc(string MobileNumber, string TextPinCode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Create_UserPurchase_WebSrvc", new object[] {
                        MobileNumber,
                        TextPinCode}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndCreate_UserPurchase_WebSrvc(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mediasvc.example/UploadFile", RequestNamespace="http://mediasvc.example/", ResponseNamespace="http://mediasvc.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int UploadFile(string UserName, string Password, string FileName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] FileData) {
            // FileData is sent as base64 text because of the XmlElement attribute on the
            // parameter, so the message grows by about a third: 300 raw bytes become 400
            // characters.
            object[] results = this.Invoke("UploadFile", new object[] {
                        UserName,
                        Password,
                        FileName,
                        FileData});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUploadFile(string UserName, string Password, string FileName, byte[] FileData, System.AsyncCallback callback, object asyncState) {
            // The asynchronous form sends FileData with the same base64 encoding, because the
            // serializer takes its parameter mapping from the UploadFile method's attributes.
            return this.BeginInvoke("UploadFile", new object[] {
                        UserName,
                        Password,
                        FileName,
                        FileData}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndUploadFile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mediasvc.example/LoginUser", RequestNamespace="http://mediasvc.example/", ResponseNamespace="http://mediasvc.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int LoginUser(string UserName, string Password) {
            // The pair is sent as two sibling elements in parameter order, and the int answer is
            // unboxed from slot 0.
            object[] results = this.Invoke("LoginUser", new object[] {
                        UserName,
                        Password});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLoginUser(string UserName, string Password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LoginUser", new object[] {
                        UserName,
                        Password}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndLoginUser(System.IAsyncResult asyncResult) {
            // Must receive the IAsyncResult returned by BeginLoginUser, because the response is
            // decoded as the LoginUser operation started there.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
    }
}

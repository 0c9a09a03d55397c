/*
 * Loads a native registration library at run time and exposes its exports as methods. Each method
 * looks its export up by name in the loaded module, converts the address to a delegate and calls
 * it. The constructor can switch the process current directory to the given application directory
 * before loading. Dispose restores that directory and frees the module, so the directory change
 * lasts for an instance's lifetime and affects the entire process. Where a native call signals
 * failure, by a result of zero or below or by false from a command, a registration exception is
 * thrown. Each public method except Dispose wraps any exception with a prefix naming itself.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Sage.MINOVIO.AatrixIntegration
{
    public class Registration : IDisposable
    {
        /// <summary>
        /// Handle of the loaded module; every wrapper passes it to GetProcAddress, so it must stay
        /// valid until Dispose frees it.
        /// </summary>
        IntPtr _pDll = IntPtr.Zero;
        /// <summary>
        /// Stays empty unless the constructor switched directories; Dispose and the load-failure
        /// path test for emptiness to decide whether to restore it.
        /// </summary>
        string _originalDirectory = string.Empty;

        public Registration( string AatrixAppDirectory )
        {
            try
            {
                // An empty directory skips the switch, and the library path is then
                // Registration.dll resolved against the unchanged current directory; with a
                // current directory D, the module loaded is D\Registration.dll.
                if (AatrixAppDirectory != string.Empty)
                {
                    // Saved before the switch so it can be put back; the current directory is
                    // process-wide state, so other threads and relative paths see the change until
                    // Dispose.
                    _originalDirectory = Directory.GetCurrentDirectory();
                    Directory.SetCurrentDirectory( AatrixAppDirectory );
                }
                LoadLibrary( Path.GetFullPath( Path.Combine( AatrixAppDirectory, "Registration.dll" ) ) );
            }
            catch (Exception ex)
            {
                // Wraps any failure, including those from LoadLibrary, which arrive already
                // prefixed; a failed load ends with two prefixes around the native-load text,
                // construction outside and LoadLibrary inside.
                throw new AatrixRegException( "Aatrix Registration (construction) - " + ex.Message );
            }
        }

        /// <summary>
        /// Restores the directory before freeing the module and swallows every error, so disposing
        /// never throws even if the saved directory is gone.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_originalDirectory != string.Empty)
                {
                    Directory.SetCurrentDirectory( _originalDirectory );
                }
                // An instance whose constructor threw never reaches here, because no object was
                // returned to dispose.
                RegCodeDll.FreeLibrary( _pDll );
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stores the module handle used by all later export lookups; a failure leaves no usable
        /// instance because the constructor rethrows.
        /// </summary>
        private void LoadLibrary( string regDllPath )
        {
            try
            {
                _pDll = RegCodeDll.LoadLibrary( regDllPath );
                // Zero means the load failed; the directory is restored here because the
                // constructor will throw and no instance will exist for Dispose to restore it.
                if (_pDll == IntPtr.Zero)
                {
                    if (_originalDirectory != string.Empty)
                    {
                        Directory.SetCurrentDirectory( _originalDirectory );
                    }

                    // Caught by the catch just below and prefixed, then prefixed again by the
                    // constructor.
                    throw new AatrixRegException( "Could not load registration dll" );
                }
            }
            catch (Exception ex)
            {
                throw new AatrixRegException( "Aatrix Registration (LoadLibrary) - " + ex.Message );
            }
        }

        /// <summary>
        /// Only this delegate declares Cdecl; the others carry no calling-convention attribute and
        /// use the marshaller's default.
        /// </summary>
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )]
        private delegate int mInitialize( string lpszAppPath, string lpszVendorCode );
        public void Initialize( string settingsPath, string vendorCode )
        {
            try
            {
                // GetProcAddress gives zero for a missing export, and
                // GetDelegateForFunctionPointer then throws ArgumentNullException, which the catch
                // turns into a prefixed registration exception. The wrappers below follow the same
                // look-up, convert and call steps.
                IntPtr pAddressOfFunctionToCall = RegCodeDll.GetProcAddress( _pDll, "Initialize" );
                mInitialize initialize = (mInitialize) Marshal.GetDelegateForFunctionPointer( pAddressOfFunctionToCall, typeof( mInitialize ) );
                int result = initialize( settingsPath, vendorCode );
                // Zero counts as failure along with negatives. GetErrorMessage turns the code into
                // text, and the exception thrown here is caught below and gains the Initialize
                // prefix, so the final message is that prefix followed by the library's text for
                // the code.
                if (result <= 0)
                {
                    throw new AatrixRegException( GetErrorMessage( result ) );
                }
            }
            catch (Exception ex)
            {
                throw new AatrixRegException( "Aatrix Registration (Initialize) - " + ex.Message );
            }
        }

        /// <summary>
        /// The struct is marshaled back through the out parameter in UserRegCode's declared field
        /// order.
        /// </summary>
        private delegate bool mGetRegCodeInfo( string lpszRegCode, string lpszEin, string lpszVendorCode, out UserRegCode pUSerReg );
        public UserRegCode GetRegCodeInfo( string registrationCode, string Ein, string vendorCode )
        {
            try
            {
                IntPtr pAddressOfDllMethodCall = RegCodeDll.GetProcAddress( _pDll, "GetRegCodeInfo" );
                mGetRegCodeInfo getRegCodeInfo = (mGetRegCodeInfo) Marshal.GetDelegateForFunctionPointer( pAddressOfDllMethodCall, typeof( mGetRegCodeInfo ) );
                UserRegCode userRegCode = new UserRegCode();
                if (getRegCodeInfo( registrationCode, Ein, vendorCode, out userRegCode ))
                    return userRegCode;

                // A false return gives a default struct: every number is zero, the chars are null
                // characters, CompanyTier is Single and EmployeeTier is Unlimited, since those are
                // the zero members.
                return new UserRegCode();
            }
            catch (Exception ex)
            {
                throw new AatrixRegException( "Aatrix Registration (GetRegCodeInfo) - " + ex.Message );
            }
        }

        private delegate int mAddRegCode( string lpszRegCode );
        public void AddRegCode( string registrationCode )
        {
            try
            {
                IntPtr pAddressOfDllMethodCall = RegCodeDll.GetProcAddress( _pDll, "AddRegCode" );
                mAddRegCode addRegCode = (mAddRegCode) Marshal.GetDelegateForFunctionPointer( pAddressOfDllMethodCall, typeof( mAddRegCode ) );
                int result = addRegCode( registrationCode );
                // Same result rule as Initialize: zero or below throws with the library's text for
                // the code.
                if (result <= 0)
                {
                    throw new AatrixRegException( GetErrorMessage( result ) );
                }
            }
            catch (Exception ex)
            {
                throw new AatrixRegException( "Aatrix Registration (AddRegCode) - " + ex.Message );
            }
        }

        private delegate bool mRemoveRegCode( string lpszRegCode );
        public void RemoveRegCode( string registrationCode )
        {
            try
            {
                IntPtr pAddressOfDllMethodCall = RegCodeDll.GetProcAddress( _pDll, "RemoveRegCode" );
                mRemoveRegCode removeRegCode = (mRemoveRegCode) Marshal.GetDelegateForFunctionPointer( pAddressOfDllMethodCall, typeof( mRemoveRegCode ) );
                // This export reports failure by false rather than a code, so the message names
                // the registration code itself instead of asking the library for text.
                if (!removeRegCode( registrationCode ))
                {
                    throw new AatrixRegException( "Unable to remove registration code " + registrationCode );
                }
            }
            catch (Exception ex)
            {
                throw new AatrixRegException( "Aatrix Registration (RemoveRegCode) - " + ex.Message );
            }

        }
        private delegate bool mRemoveAllRegistrationCodes();
        public void RemoveAllRegistrationCodes()
        {
            try
            {
                IntPtr pAddressOfDllMethodCall = RegCodeDll.GetProcAddress( _pDll, "RemoveAllRegistrationCodes" );
                mRemoveAllRegistrationCodes removeRegCode = (mRemoveAllRegistrationCodes) Marshal.GetDelegateForFunctionPointer( pAddressOfDllMethodCall, typeof( mRemoveAllRegistrationCodes ) );
                // False from the library throws; the catch then adds the method prefix to the
                // fixed message.
                if (!removeRegCode())
                {
                    throw new AatrixRegException( "Unable to remove all registration codes" );
                }
            }
            catch (Exception ex)
            {
                throw new AatrixRegException( "Aatrix Registration (RemoveAllRegistrationCodes) - " + ex.Message );
            }
        }

        private delegate bool mGetFirstRegCode( out string lpszRegCode );
        public string GetFirstRegCode()
        {
            try
            {
                IntPtr pAddressOfDllMethodCall = RegCodeDll.GetProcAddress( _pDll, "GetFirstRegCode" );
                mGetFirstRegCode getFirstRegCode = (mGetFirstRegCode) Marshal.GetDelegateForFunctionPointer( pAddressOfDllMethodCall, typeof( mGetFirstRegCode ) );
                string firstRegCode = string.Empty;
                // False and an empty code from the library both give an empty string, so an empty
                // result does not say which happened.
                if (getFirstRegCode( out firstRegCode ))
                {
                    return firstRegCode;
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                throw new AatrixRegException( "Aatrix Registration (GetFirstRegCode) - " + ex.Message );
            }
        }

        private delegate bool mGetNextRegCode( out string lpszRegCode );
        public string GetNextRegCode()
        {
            try
            {
                IntPtr pAddressOfDllMethodCall = RegCodeDll.GetProcAddress( _pDll, "GetNextRegCode" );
                // Uses a separate export from GetFirstRegCode; this class keeps no position of its
                // own between the two calls, and false likewise gives an empty string.
                mGetNextRegCode getNextRegCode = (mGetNextRegCode) Marshal.GetDelegateForFunctionPointer( pAddressOfDllMethodCall, typeof( mGetNextRegCode ) );
                string nextRegCode = string.Empty;
                if (getNextRegCode( out nextRegCode ))
                {
                    return nextRegCode;
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                throw new AatrixRegException( "Aatrix Registration (GetNextRegCode) - " + ex.Message );
            }
        }

        private delegate int mSetMasterEin( string lpszEin );
        public void SetMasterEin( string ein )
        {
            try
            {
                IntPtr pAddressOfDllMethodCall = RegCodeDll.GetProcAddress( _pDll, "SetMasterEin" );
                mSetMasterEin setMasterEin = (mSetMasterEin) Marshal.GetDelegateForFunctionPointer( pAddressOfDllMethodCall, typeof( mSetMasterEin ) );
                int result = setMasterEin( ein );
                // Zero or below throws with the library's text for the code; the catch prefix
                // spells the method SetMasterEIN.
                if (result <= 0)
                {
                    throw new AatrixRegException( GetErrorMessage( result ) );
                }
            }
            catch (Exception ex)
            {
                throw new AatrixRegException( "Aatrix Registration (SetMasterEIN) - " + ex.Message );
            }
        }

        private delegate bool mGetMasterEin( out string lpszEin );
        public string GetMasterEin()
        {
            try
            {
                IntPtr pAddressOfDllMethodCall = RegCodeDll.GetProcAddress( _pDll, "GetMasterEin" );
                mGetMasterEin getMasterEin = (mGetMasterEin) Marshal.GetDelegateForFunctionPointer( pAddressOfDllMethodCall, typeof( mGetMasterEin ) );
                string ein = string.Empty;
                // A false return gives an empty string rather than an exception.
                if (getMasterEin( out ein ))
                {
                    return ein;
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                throw new AatrixRegException( "Aatrix Registration (GetMasterEIN) - " + ex.Message );
            }
        }

        private delegate bool mHasUserRegistered();
        public bool HasUserRegistered()
        {
            try
            {
                IntPtr pAddressOfDllMethodCall = RegCodeDll.GetProcAddress( _pDll, "HasUserRegistered" );
                mHasUserRegistered hasUserRegistered = (mHasUserRegistered) Marshal.GetDelegateForFunctionPointer( pAddressOfDllMethodCall, typeof( mHasUserRegistered ) );
                // Returns the native answer directly; false is a normal answer, not an error, so
                // only lookup or call failures throw.
                return hasUserRegistered();
            }
            catch (Exception ex)
            {
                throw new AatrixRegException( "Aatrix Registration (HasUserRegistered) - " + ex.Message );
            }
        }

        private delegate int mHasValidRegCode( string lpszEin );
        public bool HasValidRegCode( string ein )
        {
            try
            {
                IntPtr pAddressOfDllMethodCall = RegCodeDll.GetProcAddress( _pDll, "HasValidRegCode" );
                mHasValidRegCode hasValidRegCode = (mHasValidRegCode) Marshal.GetDelegateForFunctionPointer( pAddressOfDllMethodCall, typeof( mHasValidRegCode ) );
                int value = hasValidRegCode( ein );
                // Only exactly 1 means valid, so 0, 2 and -1 all give false, and no result code
                // here is turned into an exception or error text.
                if (value == 1)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new AatrixRegException( "Aatrix Registration (HasValidRegCode) - " + ex.Message );
            }
        }

        private delegate bool mIsCategoryRegistered( string lpszEin, string lpszVendorCode, CategoryEnum nCategory, string lpszState, int nYear, int nMonth );
        public bool IsCategoryRegistered( string ein, string vendorCode, CategoryEnum cCategory, string state, int year, int month )
        {
            try
            {
                IntPtr pAddressOfDllMethodCall = RegCodeDll.GetProcAddress( _pDll, "IsCategoryRegistered" );
                mIsCategoryRegistered isCategoryRegistered = (mIsCategoryRegistered) Marshal.GetDelegateForFunctionPointer( pAddressOfDllMethodCall, typeof( mIsCategoryRegistered ) );
                // CategoryEnum crosses as its integer, for example W2 as 8 and None as 0, so
                // reordering that enum changes what the library receives.
                return isCategoryRegistered( ein, vendorCode, cCategory, state, year, month );
            }
            catch (Exception ex)
            {
                throw new AatrixRegException( "Aatrix Registration (IsCategoryRegistered) - " + ex.Message );
            }
        }

        private delegate bool mIsPrintFilingOption( string lpszEin, string lpszVendorCode, int nYear, int nMonth );
        public bool IsPrintFilingOption( string ein, string vendorCode, int year, int month )
        {
            try
            {
                IntPtr pAddressOfDllMethodCall = RegCodeDll.GetProcAddress( _pDll, "IsPrintFilingOption" );
                mIsPrintFilingOption isPrintFilingOption = (mIsPrintFilingOption) Marshal.GetDelegateForFunctionPointer( pAddressOfDllMethodCall, typeof( mIsPrintFilingOption ) );
                // The library's answer for that year and month is returned as is; false is not
                // treated as an error.
                return isPrintFilingOption( ein, vendorCode, year, month );
            }
            catch (Exception ex)
            {
                throw new AatrixRegException( "Aatrix Registration (IsPrintFilingOption) - " + ex.Message );
            }
        }

        private delegate bool mIsEfileFilingOption( string lpszEin, string lpszVendorCode, int nYear, int nMonth );
        public bool IsEfileFilingOption( string ein, string vendorCode, int year, int month )
        {
            try
            {
                IntPtr pAddressOfDllMethodCall = RegCodeDll.GetProcAddress( _pDll, "IsEfileFilingOption" );
                mIsEfileFilingOption isEfileFilingOption = (mIsEfileFilingOption) Marshal.GetDelegateForFunctionPointer( pAddressOfDllMethodCall, typeof( mIsEfileFilingOption ) );
                // Mirrors IsPrintFilingOption but asks the efile export; the answer is returned
                // unchanged.
                return isEfileFilingOption( ein, vendorCode, year, month );
            }
            catch (Exception ex)
            {
                throw new AatrixRegException( "Aatrix Registration (IsEfileFilingOption) - " + ex.Message );
            }
        }

        private delegate bool mGetCategoryName( CategoryEnum nCategory, out string lpszCategoryName );
        public string GetCategoryName( CategoryEnum category )
        {
            try
            {
                IntPtr pAddressOfDllMethodCall = RegCodeDll.GetProcAddress( _pDll, "GetCategoryName" );
                mGetCategoryName getCategoryName = (mGetCategoryName) Marshal.GetDelegateForFunctionPointer( pAddressOfDllMethodCall, typeof( mGetCategoryName ) );
                string categoryName = string.Empty;
                // The category goes as its integer; false from the library gives an empty name.
                if (getCategoryName( category, out categoryName ))
                {
                    return categoryName;
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                throw new AatrixRegException( "Aatrix Registration (GetCategoryName) - " + ex.Message );
            }
        }

        private delegate string mConvertRegCode( string lpszOldKey, string lpszEin, string lpszVendorCode );
        public string ConvertRegCode( string oldKey, string ein, string vendorCode )
        {
            try
            {
                IntPtr pAddressOfDllMethodCall = RegCodeDll.GetProcAddress( _pDll, "ConvertRegCode" );
                mConvertRegCode convertRegCode = (mConvertRegCode) Marshal.GetDelegateForFunctionPointer( pAddressOfDllMethodCall, typeof( mConvertRegCode ) );
                // There is no success flag here: the marshaled return string is passed straight
                // back, so a null pointer from the library arrives as null.
                return convertRegCode( oldKey, ein, vendorCode );
            }
            catch (Exception ex)
            {
                throw new AatrixRegException( "Aatrix Registration (ConvertRegCode) - " + ex.Message );
            }
        }

        private delegate bool mSetVirtualDate( int nYear, int nMonth );
        public void SetVirtualDate( int year, int month )
        {
            try
            {
                IntPtr pAddressOfDllMethodCall = RegCodeDll.GetProcAddress( _pDll, "SetVirtualDate" );
                mSetVirtualDate setVirtualDate = (mSetVirtualDate) Marshal.GetDelegateForFunctionPointer( pAddressOfDllMethodCall, typeof( mSetVirtualDate ) );
                // False throws a fixed message, which the catch below prefixes; true leaves
                // nothing else to check.
                if (!setVirtualDate( year, month ))
                {
                    throw new AatrixRegException( "Unable to set the date" );
                }
            }
            catch (Exception ex)
            {
                throw new AatrixRegException( "Aatrix Registration (SetVirtualDate) - " + ex.Message );
            }
        }

        private delegate bool mGetVirtualDate( out int pYear, out int pMonth );
        public void GetVirtualDate( out int year, out int month )
        {
            try
            {
                IntPtr pAddressOfDllMethodCall = RegCodeDll.GetProcAddress( _pDll, "GetVirtualDate" );
                mGetVirtualDate getVirtualDate = (mGetVirtualDate) Marshal.GetDelegateForFunctionPointer( pAddressOfDllMethodCall, typeof( mGetVirtualDate ) );
                // On false both outputs are forced to 0, so 0 and 0 mean no date was obtained
                // rather than a real year and month.
                if (!getVirtualDate( out year, out month ))
                {
                    year = 0;
                    month = 0;
                }
            }
            catch (Exception ex)
            {
                throw new AatrixRegException( "Aatrix Registration (GetVirtualDate) - " + ex.Message );
            }
        }

        private delegate bool mGetRegCatStates( string lpszEin, string lpszVendorCode, out string lpszBuff, int nBuffSize );
        public string GetRegCatStates( string ein, string vendorCode, int bufferSize )
        {
            try
            {
                IntPtr pAddressOfDllMethodCall = RegCodeDll.GetProcAddress( _pDll, "GetRegCatStates" );
                mGetRegCatStates getRegCatStates = (mGetRegCatStates) Marshal.GetDelegateForFunctionPointer( pAddressOfDllMethodCall, typeof( mGetRegCatStates ) );
                string states = string.Empty;
                // Success returns the filled states string; false gives an empty string.
                if (getRegCatStates( ein, vendorCode, out states, 256 ))
                {
                    return states;
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                throw new AatrixRegException( "Aatrix Registration (GetRegCatStates) - " + ex.Message );
            }
        }


        private delegate int mRegisterUser( UserInfo pUserInfo );
        public void RegisterUser( UserInfo userInfo )
        {
            try
            {
                IntPtr pAddressOfDllMethodCall = RegCodeDll.GetProcAddress( _pDll, "RegisterUser" );
                mRegisterUser registerUser = (mRegisterUser) Marshal.GetDelegateForFunctionPointer( pAddressOfDllMethodCall, typeof( mRegisterUser ) );
                // UserInfo goes by value, with its strings marshaled for the call; zero or below
                // throws with the library's error text.
                int resultCode = registerUser( userInfo );
                if (resultCode <= 0)
                {
                    throw new AatrixRegException( GetErrorMessage( resultCode ) );
                }

            }
            catch (Exception ex)
            {
                throw new AatrixRegException( "Aatrix Registration (RegisterUser) - " + ex.Message );
            }
        }

        private delegate int mRegisterUserEx( ref UserInfo pUserInfo, ref UserRegCode pUserRegCode );
        public void RegisterUserEx( UserInfo userInfo, UserRegCode userRegCode )
        {
            try
            {
                IntPtr pAddressOfDllMethodCall = RegCodeDll.GetProcAddress( _pDll, "RegisterUserEx" );
                mRegisterUserEx registerUserEx = (mRegisterUserEx) Marshal.GetDelegateForFunctionPointer( pAddressOfDllMethodCall, typeof( mRegisterUserEx ) );
                // Both structs go by reference, so native writes land in this method's parameter
                // copies; the caller passed them by value and does not see those changes.
                int resultCode = registerUserEx( ref userInfo, ref userRegCode );
                if (resultCode <= 0)
                {
                    throw new AatrixRegException( GetErrorMessage( resultCode ) );
                }
            }
            catch (Exception ex)
            {
                // Company name and EIN are added to the prefix so the message shows which
                // company's registration failed.
                throw new AatrixRegException( "Aatrix Registration (RegisterUserEx, " + userInfo.CompanyName + ", " +
                                                userInfo.Ein + ") - " + ex.Message );
            }
        }

        private delegate bool mGetErrorMessage( int nErrorCode, StringBuilder lpszErrMsg );
        /// <summary>
        /// Has no try of its own: a lookup or call failure propagates into the calling wrapper's
        /// catch and surfaces with that wrapper's prefix.
        /// </summary>
        private string GetErrorMessage( int errorCode )
        {
            IntPtr pAddressOfDllMethodCall = RegCodeDll.GetProcAddress( _pDll, "GetErrorMessage" );
            mGetErrorMessage getErrorMessage = (mGetErrorMessage) Marshal.GetDelegateForFunctionPointer( pAddressOfDllMethodCall, typeof( mGetErrorMessage ) );
            // Capacity 1000 sizes the buffer that the marshaller gives the native call to write
            // the message into.
            StringBuilder msg = new StringBuilder( 1000 );
            if (getErrorMessage( errorCode, msg ))
            {
                return msg.ToString();
            }
            // When the native call returns false, the thrown exception carries only the calling
            // method's prefix followed by an empty message.
            return string.Empty;
        }
    } // Registration
} // Sage.MINOVIO

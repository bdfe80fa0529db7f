using System;

using CommandLine;

using System.Reflection;

namespace RegToText
{
    /// <summary>
    /// Holds the parsed options and the text shown to the user. The seven option fields (help,
    /// version, license, silent, encoding, outputtextfile, inputregistryfile) are public so the
    /// CommandLine parser can find them by their attributes and assign them. Their initial values
    /// stay in place for any option that is not on the command line: the four flags are false,
    /// encoding is TextEncoding.UTF8, and both file names are null. A null output or input name
    /// means the option was not given, and code that uses this class must pick the fallback. The
    /// class has no access modifier, so it is internal to this assembly.
    /// </summary>
    class AppArguments
    {

        // PROPERTIES

       

        [Argument(ArgumentType.AtMostOnce, ShortName = "h", HelpText = "Help")]
        public bool help = false;



        /// <summary>
        /// True only when the v switch is given, otherwise false. The short names declared in this
        /// class are copied by hand into the FLAGS and USAGE sections of FullHelp. That text is not
        /// built from these attributes, so renaming a switch here means editing it there as well.
        /// </summary>
        [Argument(ArgumentType.AtMostOnce, ShortName = "v", HelpText = "Version")]
        public bool version = false;


        /// <summary>
        /// True only when the l switch is given. Both exeLicense and the LICENSE section of
        /// FullHelp tell the user to pass /l to read the full agreement. That advice depends on
        /// this ShortName staying "l".
        /// </summary>
        [Argument(ArgumentType.AtMostOnce, ShortName = "l", HelpText = "License")]
        public bool license = false;


        /// <summary>
        /// True only when the s switch is given, otherwise false. It matches the /s|/silent line in
        /// the FLAGS section of FullHelp. The setting itself is only stored here; this class does
        /// nothing with it.
        /// </summary>
        [Argument(ArgumentType.AtMostOnce, ShortName = "s", HelpText = "Silent")]
        public bool silent = false;



       /// <summary>
       /// Text Encoding
       /// </summary>

        [Argument(ArgumentType.AtMostOnce, ShortName = "e", HelpText = "Output encoding. If omitted, default value:'UTF8'")]
        public TextEncoding encoding = TextEncoding.UTF8;


        /// <summary>
        /// Output text file
        /// </summary>


        [Argument(ArgumentType.AtMostOnce, ShortName = "o",LongName = "output", DefaultFileExt = ".txt", HelpText = "Output text file. If omitted, default value:'inputfile.txt'")]
        public String outputtextfile = null;


        /// <summary>
        /// Input File 
        /// </summary>

        [DefaultArgument(ArgumentType.AtMostOnce,  LongName = "[drive:][path]inputfile.reg", DefaultFileExt = ".reg", HelpText = "Input registry file. If path omitted, default to current path.")]
        public String inputregistryfile=null;




        // METHODS



        static private Assembly asm=Assembly.GetExecutingAssembly();

        private static string GetAssemblyAttributeValue<T>(Assembly assembly, string propertyName)
            where T : Attribute
        {
            // A null assembly, or an empty or null property name, gives an empty string straight
            // away, before any reflection call.
            if (assembly == null || string.IsNullOrEmpty(propertyName)) return string.Empty;
            // Passing typeof(T) limits the array to attributes of that type, or of types derived
            // from it. The false argument asks for attributes declared on the assembly itself,
            // without searching inherited ones.
            object[] attributes = assembly.GetCustomAttributes(typeof(T), false);
            if (attributes.Length == 0) return string.Empty;
            // Only the first matching attribute is read, and any others are ignored. The "as" cast
            // gives null instead of throwing if the element is not a T, and the next check turns
            // that null into an empty result.
            T attribute = attributes[0] as T;
            if (attribute == null) return string.Empty;
            PropertyInfo propertyInfo = attribute.GetType().GetProperty(propertyName);
            // A property that cannot be found gives an empty string instead of a
            // NullReferenceException on the next line.
            if (propertyInfo == null) return string.Empty;
            // The null second argument means the property takes no index arguments, which holds
            // for these non-indexed attribute properties.
            object retVal = propertyInfo.GetValue(attribute, null);
            return retVal.ToString();
        }

        /// <summary>
        /// The simple name from the assembly identity, with no version, culture or file extension.
        /// For example, an assembly named RegToText gives "RegToText". That is why FullHelp appends
        /// ".exe" itself when it prints the executable name.
        /// </summary>
        public string exeName
        {
            get {
                // The name comes from the static asm reference, which is set once from
                // Assembly.GetExecutingAssembly. That call returns the assembly holding this
                // class, so the name follows whatever the project's assembly name is set to.
                return asm.GetName().Name;
            }
        }


        /// <summary>
        /// The file version comes from AssemblyFileVersionAttribute's Version property. This is not
        /// the assembly identity version from GetName().Version, and the two can differ. The result
        /// is empty when the attribute is absent.
        /// </summary>
        public string FileVersion
        {
            get {
                // Nothing is cached: each read repeats the attribute lookup and the reflection
                // property read, and so do the other metadata getters.
                return GetAssemblyAttributeValue<AssemblyFileVersionAttribute>(asm, "Version");
            }
        }

        /// <summary>
        /// The text of the assembly's AssemblyCopyright attribute, or an empty string when the
        /// assembly declares none.
        /// </summary>
        public string Copyright
        {
            get
            {
                return GetAssemblyAttributeValue<AssemblyCopyrightAttribute>(asm, "Copyright");
            }
        }


        /// <summary>
        /// The text of the assembly's AssemblyTitle attribute, read through the same helper, so it
        /// is empty when the attribute is missing.
        /// </summary>
        public string Title
        {
            get
            {
                // "Title" matches AssemblyTitleAttribute's public property, so a missing attribute
                // is the only normal way this returns empty.
                return GetAssemblyAttributeValue<AssemblyTitleAttribute>(asm, "Title");
            }
        }


        /// <summary>
        /// The text of the assembly's AssemblyProduct attribute, with the same empty-string
        /// fallback as the other metadata getters.
        /// </summary>
        public string Product
        {
            get
            {
                // "Product" matches AssemblyProductAttribute's public property. Changing the type
                // argument to another attribute would also need a matching property name.
                return GetAssemblyAttributeValue<AssemblyProductAttribute>(asm, "Product");
            }
        }

        /// <summary>
        /// The text of the assembly's AssemblyCompany attribute, or an empty string when the
        /// assembly declares none.
        /// </summary>
        public string Company
        {
            get
            {
                // "Company" matches AssemblyCompanyAttribute's public property. Like its siblings,
                // this rereads the attribute on every access.
                return GetAssemblyAttributeValue<AssemblyCompanyAttribute>(asm, "Company");
            }
        }

        

        /// <summary>
        /// The full help page as one string. Sections start with dot headings such as ".SYNOPSIS",
        /// ".USAGE" and ".FLAGS", and every line ends with "\r\n". exeName is inserted under
        /// .FILENAME and at the start of .DESCRIPTION, so the text is not a compile-time constant
        /// and is built again by concatenation on each read. None of it is generated from the field
        /// attributes: the flag list, default values and encodings here repeat the HelpText strings
        /// by hand.
        /// </summary>
        public string FullHelp
        {
            get {
                // The .USAGE line writes "RegtoText" as a fixed literal rather than using exeName,
                // so renaming the assembly changes the .FILENAME section but not the usage line.
                // The demo paragraph near the end is a verbatim @ literal, where "\r\n" would not
                // be an escape, so its line breaks come from the regular literals placed after it.
                return "Help\r\n\r\n" +
                    ".FILENAME\r\n"+
                    exeName+".exe\r\n\r\n"+

                    ".SYNOPSIS \r\n"+
                    "Parses a valid Windows registry exported file (.reg) and translates indecipherable hex and decimal values into a human readable text file.\r\n\r\n"+
                    
                    



                     ".PURPOSE\r\n" +
                    "The aim of this command-line executable is to make a human readable registry file. This greatly aids in searching and understanding the Windows Registry, key for developers.\r\n\r\n"+




                     ".DESCRIPTION \r\n" +
                    exeName + " windows console application deciphers unreadable portions of registry file to text. Firstly, it checks for a valid Windows registry file ending with file extension (.reg). Then it validates file header for \"Windows Registry Editor Version 5.00\" for Windows 2000, ME, XP,7, Vista, 8, 8.1, 10+, Server 2003+ or \"REGEDIT4\" for Windows 98, NT 4.0 and Server 2000-. Passing this, the process will begin to translates all the hexadecimal and decimal values into output Unicode text file. Output is written out in 250 line chunks. Upon premature or cancellation, output file will contain up-to the last chunk written out. Output encoding can be UTF-8 or ASCII. Most non-printable characters are cleansed for ASCII, read ENCODING notes for details. Encoding choice can drastically affect file output size. \r\n\r\n" +

                    "The following common registry types are translated denoted by “->”;\r\n\r\n" +
                    "dword:(DWORD value)"+ "  -> [REG_DWORD] textvalue\r\n" +
                    "hex(2):(expandable string value) -> [REG_EXPAND_SZ] textvalue\r\n" +
                    "hex:(binary value)"+ "   -> [REG_BINARY<VariableByteUTF8EncodingType>] textvalue\r\n" +
                    "                        \r\n" +
                    "                        (binary value) can be a variable byte UTF8 encoded value from 1 to 4 bytes indicated by\r\n" +
                    "                        VariableByteUTF8EncodingType has values:\r\n\r\n"+
                    "                            ASCII,1-byte\r\n" +
                    "                            ANSI,1-byte"+"   \r\n" +
                    "                            UTF16-LE,2-byte - little endian encoded \r\n" +
                    "                            UTF16-BE,2-byte - big endian encoded\r\n" +
                    "                            UTF8,3-byte\r\n" +
                    "                            UTF8,4-byte\r\n\r\n" +
                    "hex(7):(multistring value) -> [REG_MULTI_SZ] textvalue\r\n" +
                    "etc...\r\n\r\n" +
                    "These are all the windows registry types that are translated; \r\n\r\n" +
                    "        \": Default or blank - String value data with escape characters\r\n"+
                    "       hex: REG_BINARY - Binary data (any arbitrary data)\r\n"+
                    "     dword: REG_DWORD / REG_DWORD_LITTLE_ENDIAN -  a 32-bit unsigned integer (little-endian)\r\n"+
                    "    hex(0): REG_NONE - No type (the stored value, if any)\r\n" +
                    "    hex(1): REG_SZ - A string value, normally stored and exposed in UTF-16LE (when using the Unicode version of Win32 API functions), usually terminated by a NUL character\r\n" +
                    "    hex(2): EXPAND_SZ - An “expandable” string value that can contain environment variables, normally stored and exposed in UTF-16LE, usually terminated by a NUL character\r\n" +
                    "    hex(3): REG_BINARY - Binary data (any arbitrary data)\r\n" +
                    "    hex(4): REG_DWORD / REG_DWORD_LITTLE_ENDIAN -  a 32-bit unsigned integer (little-endian)\r\n" +
                    "    hex(5): REG_DWORD_BIG_ENDIAN ; invalid type (does no appear regularly) - a 32-bit unsigned integer (big-endian)\r\n" +
                    "    hex(6): REG_LINK - A symbolic link (UNICODE) to another Registry key, specifying a root key and the path to the target key\r\n" +
                    "    hex(7): REG_MULTI_SZ - "+"\tA multi-string value, which is an ordered list of non-empty strings, normally stored and exposed in UTF-16LE, each one terminated by a NUL character, the list being normally terminated by a second NUL character.\r\n" +
                    "    hex(8): REG_RESOURCE_LIST - A resource list \r\n" +
                    "    hex(9): REG_FULL_RESOURCE_DESCRIPTOR - A resource descriptor\r\n" +
                    "    hex(a): REG_RESOURCE_REQUIREMENTS_LIST - A resource requirements list \r\n" +
                    "    hex(b): REG_QWORD / REG_QWORD_LITTLE_ENDIAN - a 64-bit integer (either big- or little-endian, or unspecified)  (introduced in Windows XP)\r\n\r\n" +



                    ".LIMITATIONS\r\n" +
                    "Does not decode Darwin Descriptors, perhaps in future enterprise version. Vote for it.\r\n"+
                    "Does not unpack packed GUIDs, perhaps in future enterprise version. Vote for it.\r\n" +
                    "Does not ROT-13 decode the UserAssist key HCU\\Software\\Microsoft\\Windows\\CurrentVersion"+ " \\Explorer\\UserAssist. Vote for it.\r\n\r\n"+



                    ".REQUIREMENTS\r\n" +
                    "32-bit app which requires .NET Framework 4 Client Profile.\r\n\r\n"+


                    ".ENCODING\r\n" +
                    "Characters outside the ASCII or UTF8 range are stripped. NON-PRINTABLE less than decimal 31 are stripped for ASCII encoding. UTF8 preserves "+
                    "more of the original source content, but a cost of larger output file size. More importantly, UTF8 encoding will pass allot of unreadable characters and "+
                    "non-printable characters that may cause issues when scrolling large files in text editors. ASCII allows for maximum readability with intention of one line"+
                    " per registry key and side benifit of space savings. Large files over 1G benefit tremendously when loading ACSII text editors for scrolling and searching.\r\n\r\n"+
                    
                    


                    ".TEXT EDITORS\r\n" +
                    "Notepad and Notepad++ will not load 1G+ files. Textpad (mem lim), Notepad Light (upto 2G) and UltraEdit (claims 2^64G) will load file over 1G+ files.\r\n\r\n"+



                    ".PERFORMANCE \r\n" +
                    "Tested on 4.25M rows in ~20 mins on i7(mem 9G). Processing 921,572 subkeys and 2,344,590 key/value pairs.\r\n\r\n"+



                    ".USAGE\r\n" +
                    "RegtoText"+ ".exe"+" [/h] [/v] [/s] inputfile.reg [/o:filename.txt] [/e:{UT8F|ASCII}]\r\n\r\n" +



                    ".ARGUMENTS\r\n" +
                    "[drive:][path]inputfile.reg            1st argument required\r\n"+
                    "                                       Input registry file. If path omitted, default to current path. \r\n"+
                    ".FLAGS\r\n" +
                    "(order not important)\r\n" +
                    "/h|/help                               Help\r\n" +
                    "/v|/version                            Version\r\n" +
                    "/s|/silent                             Silent\r\n" +
                    "/l|/license                            License\r\n" +
                    "/e|/encoding:{UTF8|ASCII}              Output encoding. If omitted, default value:'UTF8'.\r\n\r\n" +

                    "/o|/output:[drive:][path]filename.txt  Output text file. If omitted, default value:'inputfile.txt\r\n\r\n" +


                     ".INPUT\r\n" +
                    "Must be valid exported registry file from REGEDIT.exe ending in .reg\r\n\r\n" +


                    ".OUTPUT\r\n" +
                    "Creates a Unicode text file ending in .txt extension. If exists prompt to delete ? No, creates a timestamped file. Hexadecimal and decimal values are decoded using according /e flag.\r\n\r\n\r\n"+



                    ".EXAMPLE \r\n" +
                    "regtotext" + " c:\\Users\\VELRENIA\\Documents\\myfullregistryBCK.reg /e:ASCII\r\n\r\n" +




                    ".AUTHOR \r\n" +
                    "contact@vendor.example (Northwind Labs, ON, CDN) July 1, 2016\r\n\r\n" +

                    ".LICENSE\r\n" +
                    "Read Full License Agreement use /l FLAG OR pipe into a text file using 'regtotext /l > RTTLic.txt' to read in Notepad.\r\n\r\n"+
                    @"This unlicensed “demo” version is provided for demonstration purposes only. Unlicensed “demo” version is limited to read and translate 250 lines. You can use this software to showcase the product to others customers. You may not leave the product with a customer after a demonstration has been completed."+
                    "\r\n\r\nNOTE: This unlicensed “demo” version will open a blog page on each run! Licensed version will stop this action."+
                    "\r\n\r\n"
                    ;


            }
        }

        /// <summary>
        /// The full license agreement, made up of numbered sections separated by blank lines. Every
        /// part is a string literal with no variables, so the C# compiler folds the whole
        /// concatenation into one constant, and each read returns the same text.
        /// </summary>
        public string FullLicense
        {
            get
            {
                // Section breaks are written as "\r\n\r\n" pieces between the literals, so the
                // same Windows line endings as FullHelp are kept when the text is printed or
                // redirected to a file. The final empty literal adds nothing to the result.
                return "REGTOTEXT END USER LICENSE AGREEMENT \r\n\r\n" +
                "IMPORTANT - READ CAREFULLY: This REGTOTEXT Software End-User License Agreement (\"EULA\") is a legal agreement between you (either an individual person or a single legal entity such as a corporation, partnership, limited liability company or other entity, who will be referred to in this EULA as \"You\") and Northwind Labs of Toronto, Ontario, Canada (“VELRENIA”) for the VELRENIA software product that accompanies this EULA, including any associated media, printed materials and electronic documentation (the \"Software Product\").  The Software Product also includes any software updates, add-on components, web services and/or supplements that VELRENIA may provide to You or make available to You after the date You obtain Your initial copy of the Software Product to the extent that such items are not accompanied by a separate license agreement or terms of use.  By installing, copying, downloading, accessing or otherwise using the Software Product, You agree to be bound by the terms of this EULA. If You do not agree to the terms of this EULA, do not install, access or use the Software Product; instead, You should destroy it. \r\n\r\n" +
                "SOFTWARE PRODUCT LICENSE\r\n" +
                
                
                "The Software Product is protected by intellectual property laws and treaties. The Software Product is licensed, not sold." +
                "\r\n\r\n" +

                
                
                "1.  GRANT OF LICENSE\r\n" +
                
                "This Section of the EULA describes Your general rights to install and use the Software Product. The license rights described in this Section are subject to all other terms and conditions of this EULA." +
                "\r\nGeneral License Grant to Install and Use Software Product.  You may install and use one copy of the Software Product on a single computer, device, workstation, terminal, or other digital electronic device (\"Device\"). A license for the Software Product may not be shared." +
                "\r\nAlternative License Grant for Storage/Network Use.  As an alternative to the rights granted in the previous section, You may install a copy of the Software Product on one storage Device, such as a network server, and allow individuals within Your business or enterprise to access and use the Software Product from other Devices over a private network, provided that You acquire and dedicate a license for the storage Device upon which the Software Product is installed and each separate Device from which the Software Product is accessed and used.  A license for the Software Product may not be used concurrently on different Devices unless expressly permitted by this EULA." +
                "\r\nSite License.  For the purposes of this EULA, a “site” is a computer network in a single physical location. If the Software Product is licensed with site license terms specified in the applicable price list or product packaging for the Software Product, you may make, use and install as many additional copies of the Software Product on the number of Client Devices as the site license authorizes.  You must have a reasonable mechanism in place to ensure that the number of Client Devices on which the Software Product has been installed does not exceed the number of licenses you have obtained.  This license authorizes you to make or download one copy of the Documentation for each additional copy authorized by the volume license, provided that each such copy contains all of the Documentation's proprietary notices." +
                "\r\nReservation of Rights.  All rights not expressly granted are reserved by VELRENIA." +
                "\r\n\r\n" +

                
                
                "2.  DESCRIPTION OF OTHER RIGHTS AND LIMITATIONS \r\n" +
                "Copy Protection.  The Software Product may include copy protection technology to prevent the unauthorized copying of the Software Product or may require original media for use of the Software Product on the Device.  It is illegal to make unauthorized copies of the Software Product or to circumvent any copy protection technology included in the Software Product." +
                "\r\nLimitations on Reverse Engineering, Decompilation, and Disassembly.  You may not reverse engineer, decompile, or disassemble the Software Product, except and only to the extent that such activity is expressly permitted by applicable law notwithstanding this limitation." +
                "\r\nSeparation of Component Parts. The Software Product is licensed as a single product. Its component parts may not be separated for use on more than one Device unless expressly permitted by this EULA." +
                "\r\nTrademarks.  This EULA does not grant You any rights in connection with any trademarks of VELRENIA." +
                "\r\nNo rental, leasing or commercial hosting. You may not rent, lease, lend or provide commercial hosting services to third parties with the Software Product." +
                "\r\nSupport Services.  VELRENIA may provide You with support services related to the Software Product (\"Support Services\"). Use of Support Services is governed by the VELRENIA policies and programs described in the user manual, in \"online\" documentation, or in other VELRENIA-provided materials. Any supplemental software code provided to You as part of the Support Services are considered part of the Software Product and subject to the terms and conditions of this EULA.  You acknowledge and agree that VELRENIA may use technical information You provide to VELRENIA as part of the Support Services for its business purposes, including for product support and development.  VELRENIA will not utilize such technical information in a form that personally identifies You." +
                "\r\nTerm.  If the Software Product that was distributed to you was labeled as DEMO or Demo (or its functional equivalent) (an \"Demonstration Version\"), the license granted under this EULA commences upon the installation of the Software Product and is effective for 7 days following the date you install or first execute the Software Product (the \"Demonstration Term\"). Demo Version Software Products have restricted functionality from the licensed commercial version, which are not available by default in REGTOTEXT.\r\n"+
                "You can use the Demonstration Version to showcase the product to others customers, adding an addition 7 days of per unique customer to the Demonstration Term. You may not leave the product with a customer after a demonstration has been completed. Again, if you continue to use this more than a week please purchase a licensed version!\r\n" +
                "Demo Version Software Products may include software code intended to disable their functionality after the expiration of the Demonstration Term. You may take no actions to circumvent the operation of such disabling code, and you accept all risks that might arise from such disabling code.\r\n" +
                "If the Software Product was not distributed as an Demonstration Version, or if you converted an Demonstration Version installation of the Software Product to a non- Demonstration Version of the Software Product by authorised use of the conversion mechanism provided with the Software Product (in each case either being or resulting in a \"Full-License Version\"), the licenses granted under this EULA commence upon the installation of the Software Product and are effective in perpetuity unless terminated per the terms of this Agreement." +
                "\r\nSoftware Transfer.  You may permanently transfer all of your rights under this EULA (except if your rights are in an Evaluation Version), provided you retain no copies, you transfer all copies of the Software Product (including all component parts, the media and printed materials, any prior versions, and this EULA), and the recipient agrees to be subject to the terms of this EULA.  Upon the occurrence of such a transfer, your rights under this EULA terminate immediately." +
                "\r\nTermination.  Upon the expiration of the Evaluation Term (if any), your rights under this EULA terminate automatically without notice.  Without prejudice to any other rights, VELRENIA may terminate this EULA if You fail to comply with the terms and conditions of this EULA.  In such event, You must destroy all copies of the Software Product and all of its component parts. The terms of this paragraph shall survive any termination of this EULA." +
                "\r\n\r\n" +

                "3.  UPGRADES\r\n" +
                
                "If the Software Product is labeled as an upgrade, You must be properly licensed to use a product identified by VELRENIA as being eligible for the upgrade in order to use the Software Product.  A Software Product labeled as an upgrade replaces or supplements (and may disable) the product that formed the basis for Your eligibility for the upgrade. You may use the resulting upgraded product only in accordance with the terms of this EULA.  If the Software Product is an upgrade of a component of a package of software programs that You licensed as a single product, the Software Product may be used and transferred only as part of that single product package and may not be separated for use on more than one Device." +

                "\r\n\r\n"+
                "4.  INTELLECTUAL PROPERTY RIGHTS\r\n" +

                "All title and intellectual property rights in and to the Software Product (including but not limited to any images, text, and \"applets\" incorporated into the Software Product), the accompanying printed materials, and any copies of the Software Product are owned by VELRENIA or its suppliers.  All title and intellectual property rights in and to the content that is not contained in the Software Product, but which may be accessed through use of the Software Product, is the property of the respective content owners and may be protected by applicable copyright or other intellectual property laws and treaties.  This EULA grants You no rights to use such content.  If this Software Product contains documentation that is provided only in electronic form, you may print one copy of such electronic documentation.  You may not copy the printed materials accompanying the Software Product." +

                "\r\n\r\n" +
                

                "5.  BACKUP COPY  \r\n" +

                "After installation of one copy of the Software Product pursuant to this EULA, you may keep the original media on which the Software Product was provided by VELRENIA solely for backup or archival purposes.  Except as expressly provided in this EULA, you may not make copies of the Software Product or the printed materials accompanying the Software Product." +

                "\r\n\r\n" +


                "6.  U.S. GOVERNMENT LICENSE RIGHTS \r\n" +
                "The Software Product is commercial computer software developed exclusively at private expense, and in all respects is proprietary data belonging to REGTOTEXT Software or its suppliers.  The Software Product is comprised of “commercial computer software” and “commercial computer software documentation” as such terms are used in 48 C.F.R § 12.212.  Consistent with 48 C.F.R. § 12.212 and 48 C.F.R. § 227.7202-1 through § 227.7202-4, all U.S. Government licensees acquire the Software Product with only those rights set forth in this EULA." +

                "\r\n\r\n" +

                


                "7.  APPLICABLE LAW\r\n" +
                "This Agreement is governed by the laws of Canada, without reference to conflict of laws principles. The application of the United Nations Convention of Contracts for the International Sale of Goods is expressly excluded.  This Agreement sets forth all rights for the user of the Software Product and is the entire agreement between the parties. This Agreement supersedes any other communications with respect to the Software Product. This Agreement may not be modified except by a written addendum issued by a duly authorized representative of VELRENIA.  No provision hereof shall be deemed waived unless such waiver shall be in writing and signed by VELRENIA or a duly authorized representative of VELRENIA.  If any provision of this Agreement is held invalid, the remainder of this Agreement shall continue in full force and effect.  The parties confirm that it is their wish that this Agreement has been written in the English language only." +
                "\r\nShould you have any questions concerning these terms and conditions, or if you would like to contact VELRENIA for any other reason email info@vendor.example." +
                "\r\n\r\n" +


                "8.  WARRANTY DISCLAIMER\r\n" +
                "THE SOFTWARE IS PROVIDED ON AN \"AS IS\" BASIS. VELRENIA SOFTWARE DISCLAIMS as far as legally permissible ALL WARRANTIES RELATING TO THE SOFTWARE, WHETHER EXPRESSED, IMPLIED OR STATUTORY, INCLUDING BUT NOT LIMITED TO ANY IMPLIED WARRANTIES OF SATISFACTORY QUALITY, MERCHANTABILITY, FITNESS FOR A PARTICULAR PURPOSE, COMPATIBILITY OR NON-INFRINGEMENT. VELRENIA SOFTWARE DOES NOT WARRANT THAT THE SOFTWARE WILL MEET YOUR REQUIREMENTS OR BE UNINTERRUPTED, SECURE OR ERROR-FREE. NEITHER VELRENIA SOFTWARE NOR ANYONE ELSE WHO HAS BEEN INVOLVED IN THE CREATION, PRODUCTION, OR DELIVERY OF THE SOFTWARE (\"SUPPLIERS\") SHALL BE LIABLE FOR ANY SPECIAL, INDIRECT, CONSEQUENTIAL, INCIDENTAL OR PUNITIVE DAMAGES (INCLUDING BUT NOT LIMITED TO LOST REVENUES, PROFITS AND/OR SAVINGS) ARISING OUT OF THE USE OR INABILITY TO USE SUCH SOFTWARE, EVEN IF VELRENIA SOFTWARE HAS BEEN ADVISED OF THE POSSIBILITY OF SUCH DAMAGES OR CLAIMS. THE PERSON USING THE SOFTWARE BEARS ALL RISK AS TO THE QUALITY AND PERFORMANCE OF THE SOFTWARE.\r\n\r\n" +
                "YOU ARE SOLELY RESPONSIBLE FOR SELECTION, INSTALLATION AND LAUNCH OF THE SOFTWARE AND FOR BACKING UP YOUR DATA AND FILES, AND HEREBY RELEASE US AND OUR SUPPLIERS FROM ANY LIABILITY OR DAMAGES DUE TO THE LOSS OF ANY SUCH DATA OR FILES.\r\n\r\n" +
                "VELRENIA SOFTWARE IS NOT LIABLE FOR ANY INAPPROPRIATE OR ILLEGAL USE OF THE SOFTWARE.\r\n" +
                
                
                

                "\r\n" +

                



                "9. EXCLUSION OF INCIDENTAL, CONSEQUENTIAL AND CERTAIN OTHER DAMAGES\r\n" +
                "TO THE MAXIMUM EXTENT PERMITTED BY APPLICABLE LAW, IN NO EVENT SHALL VELRENIA  OR ITS SUPPLIERS BE LIABLE FOR ANY SPECIAL, INCIDENTAL, INDIRECT, OR CONSEQUENTIAL DAMAGES WHATSOEVER (INCLUDING, BUT NOT LIMITED TO, DAMAGES FOR LOSS OF PROFITS OR CONFIDENTIAL OR OTHER INFORMATION, FOR BUSINESS INTERRUPTION, FOR PERSONAL INJURY, FOR LOSS OF PRIVACY, FOR FAILURE TO MEET ANY DUTY INCLUDING OF GOOD FAITH OR OF REASONABLE CARE, FOR NEGLIGENCE, AND FOR ANY OTHER PECUNIARY OR OTHER LOSS WHATSOEVER) ARISING OUT OF OR IN ANY WAY RELATED TO THE USE OF OR INABILITY TO USE THE SOFTWARE PRODUCT, THE PROVISION OF OR FAILURE TO PROVIDE SUPPORT SERVICES, OR OTHERWISE UNDER OR IN CONNECTION WITH ANY PROVISION OF THIS EULA, EVEN IN THE EVENT OF THE FAULT, TORT (INCLUDING NEGLIGENCE), STRICT LIABILITY, BREACH OF CONTRACT OR BREACH OF WARRANTY OF VELRENIA OR ANY SUPPLIER, AND EVEN IF VELRENIA OR ANY SUPPLIER HAS BEEN ADVISED OF THE POSSIBILITY OF SUCH DAMAGES.\r\n" +

                "\r\n" +


                "10. LIMITATION OF LIABILITY AND REMEDIES  \r\n" +
                "NOTWITHSTANDING ANY DAMAGES THAT YOU MIGHT INCUR FOR ANY REASON WHATSOEVER (INCLUDING, WITHOUT LIMITATION, ALL DAMAGES REFERENCED ABOVE AND ALL DIRECT OR GENERAL DAMAGES), THE ENTIRE LIABILITY OF VELRENIA AND ANY OF ITS SUPPLIERS UNDER ANY PROVISION OF THIS EULA AND YOUR EXCLUSIVE REMEDY FOR ALL OF THE FOREGOING (EXCEPT FOR ANY REMEDY OF REPAIR OR REPLACEMENT ELECTED BY VELRENIA WITH RESPECT TO ANY BREACH OF THE LIMITED WARRANTY) SHAL BE LIMITED TO THE GREATER OF THE AMOUNT ACTUALLY PAID BY YOU FOR THE SOFTWARE.  THE FOREGOING LIMITATIONS, EXCLUSIONS AND DISCLAIMERS (INCLUDING SECTIONS 8  AND 9 ABOVE) SHALL APPLY TO THE MAXIMUM EXTENT PERMITTED BY APPLICABLE LAW, EVEN IF ANY REMEDY FAILS ITS ESSENTIAL PURPOSE." +


                "\r\n\r\n" +




                "11. EXPORT LAW \r\n" +
                "You acknowledge and agree that the Software may be subject to restrictions and controls imposed by the Canada’s Export and Import Permits Act (the “Act”) and the regulations thereunder. You agree and certify that neither the Software nor any direct product thereof is being or will be acquired, shipped, transferred, or re-exported, directly or indirectly, into any country, except pursuant to an export control license under the Act and the regulations thereunder, or will be used for any purpose prohibited by the same. By using the Software, You are acknowledging and agreeing to the foregoing, and You are representing and warranting that You will comply with all of the Canadian and other applicable country laws and regulations when either exporting or re-exporting or importing the Software or any underlying information technology. Further, You represent and warrant that You are not a national of Afghanistan, Belarus, Burma (Myanmar), Côte d’Ivoire, Cuba, Democratic People’s Republic of Korea, Eritrea, Guinea, Iran, Iraq, Lebanon, Liberia, Libya, Pakistan, Sierra Leone, Syria, Sudan or Zimbabwe." +
                "\r\nPlease refer to General Export Permit No. 45 — Cryptography for the Development or Production of a Product (http://laws-lois.justice.gc.ca/eng/regulations/SOR-2012-160/page-1.html)" +
                
                
                
                "\r\n\r\n" +



                "12. ENTIRE AGREEMENT  \r\n" +
                "This EULA (including any addendum or amendment to this EULA which is included with the Software Product) is the entire agreement between you and VELRENIA relating to the Software Product and the support services (if any) and they supersede all prior or contemporaneous oral or written communications, proposals and representations with respect to the Software Product or any other subject matter covered by this EULA.  To the extent the terms of any VELRENIA policies or programs for support services conflict with the terms of this EULA, the terms of this EULA shall control.\r\n"+
                "";
               

            }
        }



        /// <summary>
        /// A short license notice, separate from FullLicense. It points the user to the /l switch,
        /// which sets the license field, and to redirecting that output into a text file. Like
        /// FullLicense, it is built only from literals and has the same value on every read.
        /// </summary>
        public string exeLicense
        {
            get
            {
                // The first piece is a verbatim @ literal, where a doubled quote "" gives one
                // quote character in the output. The later pieces are regular literals, so their
                // "\r\n" sequences give the line breaks that the verbatim piece cannot.
                return @"This is unlicensed ""demo"" software and is provided ""AS IS"", WITHOUT WARRANTY OF ANY KIND. " +

                "\r\n\r\nRead Full License Agreement use /l\r\n" +

                "OR pipe 'regtotext /l > RTTLic.txt' to read license in Notepad.\r\n" +
                "\r\nFor a fully licensed version of this software, contact contact@vendor.example\r\n" +


                "\r\nThis unlicensed “demo” version is provided for demonstration purposes only. Unlicensed “demo” version is limited to read and translate a few lines. You can use this software to showcase the product to others customers. You may not leave the product with a customer after a demonstration has been completed."+
                "\r\n\r\nNOTE: This unlicensed “demo” version will open a blog page on each run! Licensed version will stop this action."
                ;
                    
            }
        }



        


    }



}

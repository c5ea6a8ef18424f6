/*
 * Keeps a JSON file listing browser definitions and opens a URL in the browser whose Windows
 * registry display name matches one of them. The constructor loads that file, or rebuilds it when
 * it is missing, merges in the built-in definitions and writes the result back. openBrowser looks
 * up the definition by its cookie-source name and then searches four StartMenuInternet registry
 * keys in a fixed order. The first browser whose display name matches is started, with profile
 * arguments in either the chrome or the firefox style. If no browser matches, the URL goes to
 * Process.Start on its own. Read, write and launch errors are caught and ignored throughout.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;


namespace nicoView2
{
    public class OpenBrowser
    {
        /// <summary>
        /// The in-memory definition list that AddBrowser, WriteConfig and getBrowserDefine share;
        /// it stays null when the config file could not be parsed.
        /// </summary>
        BrowserDefines browser;
        private string _configFile = "";

        public OpenBrowser(string configFile)
        {
            _configFile = configFile;
            // For a missing file, ResetConfig builds and writes the defaults, and the return skips
            // the read-and-merge path below.
            if ( !File.Exists( _configFile ) )
            {
                ResetConfig();
                return;
            }

            // ReadConfig returns null on any read or parse failure; AddBrowser then does nothing,
            // so browser stays null and getBrowserDefine finds no entry when a URL is opened.
            browser = ReadConfig();

            //initialでない環境だとこのブラウザは知らないというのが出てくるので強制追加しておく
            AddBrowser();
            // Rewrites the file so that built-in entries merged in on this run are kept on disk.
            WriteConfig( _configFile );
        }

        /// <summary>
        /// Reads the whole file as UTF-8 JSON; the `as` cast also yields null when the parsed root
        /// is not a BrowserDefines.
        /// </summary>
        private BrowserDefines ReadConfig()
        {
            try
            {
                string jsonOption = File.ReadAllText( _configFile );
                var serializer = new DataContractJsonSerializer( typeof( BrowserDefines ) );
                using ( MemoryStream stream = new MemoryStream( Encoding.UTF8.GetBytes( jsonOption ), false ) )
                {
                    return serializer.ReadObject( stream ) as BrowserDefines;
                }

            }
            catch { }
            return null;
        }

        /// <summary>
        /// Deletes the file (a failed delete is ignored), starts an empty list, adds the built-ins
        /// and writes them, so the file then holds exactly the built-in set.
        /// </summary>
        public void ResetConfig()
        {
            try
            {
                if ( File.Exists( _configFile ) )
                {
                    File.Delete( _configFile );
                }
            }
            catch { }

            browser = new BrowserDefines();
            //configに保持するブラウザのリスト
            browser.browsers = new List<BrowserDefine>();

            //initialでない環境であらかじめ用意してあるブラウザは追加しておく
            AddBrowser();
            WriteConfig( _configFile );
        }
        /// <summary>
        /// Entries are deduplicated by a case-sensitive match on CookieBrowserName, so an existing
        /// entry keeps its own BrowserName and ParameterType and is never replaced by the built-in
        /// one.
        /// </summary>
        private void AddBrowser( BrowserDefine browserDefine )
        {
            if ( browser == null )
            {
                return;
            }
            if ( browser.browsers == null )
            {
                return;
            }
            if ( browser.browsers.Where( a => a.CookieBrowserName.Equals( browserDefine.CookieBrowserName ) ).Count() != 0 )
            {
                return; //既にブラウザが登録されている場合は何もしない
            }
            browser.browsers.Add( browserDefine );
        }
        /// <summary>
        /// In these lists the cookie name and the registry display name are the same string; Cent
        /// Browser and Google Chrome differ, so they are added separately below.
        /// </summary>
        private string[] chromelike = new string[] { "Microsoft Edge", "Vivaldi", "Brave","Iron" };
        private string[] firefoxlike = new string[] { "Pale Moon", "Firefox" };
        /// <summary>
        /// Adds eight built-ins in order: four chromelike, Cent Browser, Google Chrome, then two
        /// firefoxlike.
        /// </summary>
        private void AddBrowser()
        {
            //CookieBrowserのリストを作成（chromeベース、firefoxベース）
            foreach ( var chr in chromelike )
            {
                AddBrowser(
                    new BrowserDefine() { CookieBrowserName = chr, BrowserName = chr, ParameterType = "chrome" }
                 );
            }
            AddBrowser(
                new BrowserDefine() { CookieBrowserName = "CentBrowser", BrowserName = "Cent Browser", ParameterType = "chrome" }
             );
            AddBrowser(
                new BrowserDefine() { CookieBrowserName = "GoogleChrome", BrowserName = "Google Chrome", ParameterType = "chrome" }
             );
            foreach ( var chr in firefoxlike )
            {
                AddBrowser(
                    new BrowserDefine() { CookieBrowserName = chr, BrowserName = chr, ParameterType = "firefox" }
                 );
            }
        }


        /// <summary>
        /// Serializes into memory first and then writes UTF-8 text; on any failure the exception is
        /// dropped and nothing is written.
        /// </summary>
        private void WriteConfig( string file )
        {
            try
            {
                //jsonに保存
                var serializer = new DataContractJsonSerializer( typeof( BrowserDefines ) );
                using ( MemoryStream stream = new MemoryStream() )
                {
                    serializer.WriteObject( stream, browser );
                    File.WriteAllText( file, Encoding.UTF8.GetString( stream.ToArray() ), Encoding.UTF8 );
                }

            }
            catch { }
        }
        /// <summary>
        /// The first entry whose CookieBrowserName equals browsername exactly wins; returns null
        /// when the list is missing or nothing matches.
        /// </summary>
        public BrowserDefine getBrowserDefine( string browsername )
        {
            if ( browser?.browsers == null )
            {
                return null;
            }
            foreach ( var item in browser.browsers )
            {
                if ( item.CookieBrowserName == browsername )
                {
                    return item;
                }
            }
            return null;
        }

        //url:URLなど、browsername 省略可、ブラウザの名前
        public void openBrowser( string url, string browsername, string profileId )
        {
            // define is null for names not in the list; the search then matches browsername against
            // the registry display name directly.
            var define = getBrowserDefine( browsername );

            // Keys are tried as HKLM WOW6432Node, HKLM, HKCU WOW6432Node, then HKCU; the first
            // call that starts a process returns, and an exception in one key only moves on to the
            // next.
            try
            {
                if ( openBrowser( url, browsername, profileId, Microsoft.Win32.Registry.LocalMachine.OpenSubKey( "SOFTWARE\\WOW6432Node\\Clients\\StartMenuInternet" ), define ) ) return;
            }
            catch { }
            try
            {
                if ( openBrowser( url, browsername, profileId, Microsoft.Win32.Registry.LocalMachine.OpenSubKey( "SOFTWARE\\Clients\\StartMenuInternet" ), define ) ) return;
            }
            catch { }
            try
            {
                if ( openBrowser( url, browsername, profileId, Microsoft.Win32.Registry.CurrentUser.OpenSubKey( "SOFTWARE\\WOW6432Node\\Clients\\StartMenuInternet" ), define ) ) return;
            }
            catch { }
            try
            {
                if ( openBrowser( url, browsername, profileId, Microsoft.Win32.Registry.CurrentUser.OpenSubKey( "SOFTWARE\\Clients\\StartMenuInternet" ), define ) ) return;
            }
            catch { }
            // Reached when no registry entry matched, so the URL is started without naming a
            // browser.
            Process.Start( url );
        }

        /// <summary>
        /// Returns true only after Process.Start has been called; a null key, no match, or any
        /// exception gives false.
        /// </summary>
        private bool openBrowser( string url, string browsername, string profileId, RegistryKey browserKeys, BrowserDefine define )
        {
            try
            {
                if ( browserKeys == null )
                {
                    return false;
                }
                foreach ( var browserName in browserKeys.GetSubKeyNames() )
                {
                    try
                    {
                        var browserKey = browserKeys.OpenSubKey( browserName );
                        // The display name comes from the key's default value, otherwise from
                        // Capabilities\ApplicationName, otherwise from the subkey name itself.
                        var name = (string)browserKey.GetValue( null );
                        if ( name == null )
                        {
                            var capabilityKey = browserKey.OpenSubKey( "Capabilities" );
                            // capabilityKeyがnullだった場合はbrowserName(たとえばIE)を使う
                            name = capabilityKey == null ? browserName : (string)capabilityKey.GetValue( "ApplicationName" );
                        }
                        var commandKey = browserKey.OpenSubKey( "shell\\open\\command" );
                        if ( commandKey == null )
                        {
                            continue;
                        }
                        // Removes quotes only when they wrap the whole command, e.g.
                        // "C:\b\chrome.exe" in quotes becomes C:\b\chrome.exe, and that result is
                        // used as the executable path.
                        var commandPath = StripQuotes( commandKey.GetValue( null ).ToString());

                        if ( commandPath != null )
                        {
                            var psi = new ProcessStartInfo();
                            psi.FileName = commandPath;
                            // browserがnullではない場合で、プロファイルに対応しているブラウザと一致した場合のみ立ち上がるようにする
                            // browserがnullの時は第二引数のURLだけで立ち上げ、該当のブラウザが見つからない場合はデフォルトブラウザを立ち上げる。
                            if ( define != null )
                            {
                                // With a definition, the registry name is compared with its
                                // BrowserName (the display name), not with the cookie name the
                                // caller passed.
                                if ( name.Equals( define.BrowserName ) )
                                {
                                    //chrome系profile対応

                                    if ( define.ParameterType.Equals( "chrome" ) )
                                    {
                                        // E.g. profileId "Profile 1" and url u give:
                                        // --profile-directory="Profile 1" "u".
                                        psi.Arguments = $"--profile-directory=\"{EscapeProfile( profileId )}\" \"{EscapeUrl( url )}\" ";
                                    }
                                    //firefox系profile対応
                                    else if ( define.ParameterType.Equals( "firefox" ) )
                                    {
                                        // Firefox style passes the profile path and -no-remote
                                        // before -url, e.g. -profile "p" -no-remote -url "u".
                                        psi.Arguments = $"-profile \"{EscapeProfile( profileId )}\" -no-remote -url \"{EscapeUrl( url )}\" ";
                                    }
                                    else if ( define.ParameterType.Equals( "other" ) )
                                    {
                                        psi.Arguments = $"\"{EscapeUrl( url )}\" ";
                                    }
                                    Process.Start( psi );
                                    return true;
                                }
                            }
                            else
                            {
                                // Without a definition, the caller's browsername is compared
                                // directly with the registry display name.
                                if ( name.Equals( browsername ) )
                                {
                                    psi.Arguments = $"\"{EscapeUrl( url )}\" ";
                                    Process.Start( psi );
                                    return true;
                                }
                            }
                        }
                    }
                    catch { }
                }
            }
            catch { }
            return false;

        }

        /// <summary>
        /// Quotes inside the URL are percent-encoded as %22 so the URL cannot end its quoted
        /// argument early; EscapeProfile below drops them instead.
        /// </summary>
        private string EscapeUrl( string s ) => s?.Replace( "\"", "%22" );

        private string EscapeProfile( string s ) => s?.Replace( "\"", "" );

        /// <summary>
        /// E.g. "a b" wrapped in quotes becomes a b; a string without both a leading and a trailing
        /// quote is returned unchanged.
        /// </summary>
        private string StripQuotes( string s )
        {
            if ( s.EndsWith( "\"" ) && s.StartsWith( "\"" ) )
            {
                return s.Substring( 1, s.Length - 2 );
            }
            return s;

        }
    }



    /// <summary>
    /// Root JSON object of the config file, holding a single "browsers" array.
    /// </summary>
    [DataContract]
    public class BrowserDefines
    {
        [DataMember]
        public List<BrowserDefine> browsers { get; set; }

    }

    /// <summary>
    /// CookieBrowserName is the lookup key, BrowserName is matched against the registry display
    /// name, and ParameterType selects the argument style: chrome, firefox or other.
    /// </summary>
    [DataContract]
    public class BrowserDefine
    {
        [DataMember]
        public string CookieBrowserName { get; set; }
        [DataMember]
        public string BrowserName { get; set; }

        [DataMember]
        public string ParameterType { get; set; }
    }
}

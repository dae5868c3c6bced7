namespace GalriTo.Helper {
    /// <summary>
    /// Registers the opener executable as the open command for the asset extension under
    /// HKLM\Software\Classes, and puts the saved command back on detach. Writing there needs write
    /// access to HKLM.
    /// </summary>
    public class FileOpener {
        // Verify if Opener is already attached
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsOpenerAlreadyAttached() {
            // Starts true, so a missing key or an exception still counts as attached. Only a
            // default value that lacks the opener path turns it false.
            bool bRes = true;

            System.Collections.Generic.List<string> oRegPath = new System.Collections.Generic.List<string>();
            oRegPath.Add(GalriTo.Helper.AdvancedCraftMediaEngineOptions.AsstExt);
            oRegPath.Add(GalriTo.Helper.AdvancedCraftMediaEngineOptions.AsstExt);

            try {
                oRegPath.ForEach(new System.Action<string>(
                    x => {
                        Microsoft.Win32.RegistryKey oReg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(string.Format(@"Software\Classes\{0}", x), true);
                        if(oReg != null) {
                            string sPath = System.Convert.ToString(oReg.GetValue(string.Empty, string.Empty));
                            // Case-insensitive substring match, so the stored command may carry
                            // quotes or arguments around the path.
                            if(!sPath.ToLower().Contains(GlobalObjects.GetWindowsFileOpenerPath().ToLower())) {
                                bRes = false;
                                oReg.Close();
                                // This leaves only the current lambda call; ForEach still visits
                                // the remaining entries.
                                return;
                            }
                            oReg.Close();
                        }
                    }
                ));
            }
            catch(System.Exception ex) {
                GlobalObjects.AppLogger.LogException("Verifier File Opener", ex);
            }
            return bRes;
        }

        // Apends Windows Registry File Opener
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AttachWindowsFileOpener() {
            System.Collections.Generic.List<string> oRegPath = new System.Collections.Generic.List<string>();
            oRegPath.Add(GalriTo.Helper.AdvancedCraftMediaEngineOptions.AsstExt);
            // On Windows 8 and above the second entry is the opener's own class name. Below that
            // the extension is listed twice, and the second pass finds the backup already written.
            oRegPath.Add(GlobalObjects.oHelper.IsWindows8Above() 
                                ? GlobalObjects.GetWindowsFileOpenerName() 
                                : GalriTo.Helper.AdvancedCraftMediaEngineOptions.AsstExt);

            try {
                // Nothing is written unless the opener executable exists, so the command never
                // points at a missing file.
                if(System.IO.File.Exists(GlobalObjects.GetWindowsFileOpenerPath())) {
                    oRegPath.ForEach(new System.Action<string>(
                        x => {
                            // Create Registry Paths...
                            try {
                                // add the extension itself
                                if(Microsoft.Win32.Registry.LocalMachine.OpenSubKey(string.Format(@"Software\Classes\{0}", x)) == null) {
                                    Microsoft.Win32.RegistryKey oRegExt = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(string.Format(@"Software\Classes\{0}", x));
                                    if(oRegExt != null) {
                                        oRegExt.SetValue(string.Empty, "");
                                        if(x == GalriTo.Helper.AdvancedCraftMediaEngineOptions.AsstExt)
                                            oRegExt.SetValue("Content", "");
                                        oRegExt.CreateSubKey(@"shell\open\command");
                                    }
                                }
                            }
                            catch(System.Exception ex) {
                                GlobalObjects.AppLogger.LogException("Verifier File Opener", ex);
                            }

                            Microsoft.Win32.RegistryKey oRegOpenCmd = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(string.Format(@"Software\Classes\{0}\shell\open\command", x), true);
                            if(oRegOpenCmd != null) {
                                // If for some reason the Wiondows File Opener reg value not Exsists, create it and point it back to the original value
                                if(oRegOpenCmd.GetValue(GlobalObjects.GetWindowsFileOpenerName() + "_bck") == null) {
                                    string sVal = System.Convert.ToString(oRegOpenCmd.GetValue(string.Empty));
                                    // With no original command, a composed fallback command is
                                    // stored as the backup instead.
                                    if(string.IsNullOrEmpty(sVal)) {
                                        string sRegsvr32Path = System.IO.Path.Combine(GalriTo.Helper.NativeWin32Calls.GetShFolderPath(cEnumsAll.CSIDL.CSIDL_SYSTEM), @"Regsvr32.exe");
                                        string sRegsvr64Path = System.IO.Path.Combine(GalriTo.Helper.NativeWin32Calls.GetShFolderPath(cEnumsAll.CSIDL.CSIDL_SYSTEMX86), @"Regsvr32.exe");
                                        sVal = string.Format("\"{0}\" \"%1\"\" \"%1\" \"%*\"", sRegsvr64Path, sRegsvr32Path);
                                    }
                                    oRegOpenCmd.SetValue(GlobalObjects.GetWindowsFileOpenerName() + "_bck", sVal);
                                }
                                // on Windows 8 or above move the original value aside
                                if(GlobalObjects.oHelper.IsWindows8Above() && oRegOpenCmd.GetValue("OriginalRegVal") != null) {
                                    oRegOpenCmd.SetValue("IsolatedCommand", oRegOpenCmd.GetValue("OriginalRegVal", string.Empty));
                                    oRegOpenCmd.DeleteValue("OriginalRegVal");
                                }

                                // set File Opener path
                                oRegOpenCmd.SetValue(string.Empty, GlobalObjects.GetWindowsFileOpenerPath() + " \"%1\" \"%*\"");
                                oRegOpenCmd.Close();
                            }
                        })
                    );
                }
            }
            catch(System.Exception ex) {
                GlobalObjects.AppLogger.LogException("Attach File Opener", ex);
            }
        }
        // Deletes Windows Registry File Opener
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DettachWindowsFileOpener() {
            // Restores the default value from the _bck copy. The copy itself stays, so a later
            // attach keeps the same original instead of backing up the opener's command.
            System.Collections.Generic.List<string> oRegPath = new System.Collections.Generic.List<string>();
            oRegPath.Add(GalriTo.Helper.AdvancedCraftMediaEngineOptions.AsstExt);
            oRegPath.Add(GlobalObjects.oHelper.IsWindows8Above() ? GlobalObjects.GetWindowsFileOpenerName() : GalriTo.Helper.AdvancedCraftMediaEngineOptions.AsstExt);

            try {
                oRegPath.ForEach(new System.Action<string>(
                    x => {
                        Microsoft.Win32.RegistryKey oRegOpenCmd = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(string.Format(@"Software\Classes\{0}\shell\open\command", x), true);
                        if(oRegOpenCmd != null) {
                            // Restore Original Registry value
                            if(oRegOpenCmd.GetValue(GlobalObjects.GetWindowsFileOpenerName() + "_bck") != null) {
                                oRegOpenCmd.SetValue(string.Empty, oRegOpenCmd.GetValue(GlobalObjects.GetWindowsFileOpenerName() + "_bck"));
                            }
                            else {
                                GlobalObjects.AppLogger.WriteLogVerbose("Reg value {0} not Found", GlobalObjects.GetWindowsFileOpenerName() + "_bck");
                            }
                            // Reverses the Windows 8 rename done when attaching.
                            if(GlobalObjects.oHelper.IsWindows8Above() && oRegOpenCmd.GetValue("IsolatedCommand") != null) {
                                oRegOpenCmd.SetValue("OriginalRegVal", oRegOpenCmd.GetValue("IsolatedCommand", string.Empty));
                                oRegOpenCmd.DeleteValue("IsolatedCommand");
                            }
                            oRegOpenCmd.Close();
                        }
                    })
                );
            }
            catch(System.Exception ex) {
                GlobalObjects.AppLogger.LogException("Detach File Opener", ex);
            }

        }
        // Verify Compatibility
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsComptible() {
			// Only checks that the opener executable exists and says nothing about the registry
			// state.
			return System.IO.File.Exists(GlobalObjects.GetWindowsFileOpenerPath());
		}
    }
}

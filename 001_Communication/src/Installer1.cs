using System;
using System.Collections;
using System.IO;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Configuration.Install;
 
namespace Communication {
  [RunInstaller(true)]
  public class Installer1 : System.Configuration.Install.Installer{
 
    private System.ComponentModel.IContainer components = null;
    private bool m_bInDebugState;
    private string m_AppInfPath;
    private bool m_bIs64Bit;
 			
    public Installer1() {
      InitializeComponent();
    }
 
    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand)]
    public override void Install(IDictionary stateSaver) {
      
      base.Install(stateSaver);
      string dllPath =  GetType().Assembly.Location;
      string strPath = Path.GetDirectoryName(dllPath);
      string strLogFile = strPath + "\\Log.txt";

      try {
        //This function checks if the user want debug information to displayed on the installer as its installing.

        SetDebugState();

        //This function checks if the installer is running on 32 bit or 64 bit machine

        m_AppInfPath = GetApplicationInfPath();
	  	
        // Any failure inside RunInfRegistration is logged to DriverLog.txt and swallowed there, so
        // the catch below only sees errors from the earlier steps and Install never fails the
        // setup.
        RunInfRegistration(true);

      }
      catch(Exception ex) {
			
        // Log.txt sits beside this assembly, in the install folder, and every entry is appended.
        StreamWriter streamWriter = new StreamWriter(strLogFile, true);
        streamWriter.WriteLine("Install Exception: " + ex.Message + " Please try again");
        MessageBox.Show("Install Exception: " + ex.Message);
        streamWriter.Close();
      }
        

    }


    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand)]
    public override void Commit(IDictionary savedState){	  
      base.Commit(savedState);
    }
 
    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand)]
    public override void Rollback (IDictionary savedState){	  
      base.Rollback (savedState);
    }
 
    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand)]
    public override void Uninstall (IDictionary savedState){

      string dllPath =  GetType().Assembly.Location;
      string strPath = Path.GetDirectoryName(dllPath);
      string strLogFile = strPath + "\\Log.txt";
      StreamWriter sw = null;

      try {

        //This function checks if the user want debug information to displayed on the installer as its installing.

        SetDebugState();

        ShowDebugMsg("1. Start Uninstall");

	    // The base uninstall runs before the batch file, and it runs after SetDebugState so the
	    // debug message above can already show.
	    base.Uninstall(savedState);

        string strExePath = strPath + "\\GageViewVideo.exe";

        // If the code between here and Close throws, the catch closes this writer before it opens
        // Log.txt again in append mode.
        sw = new StreamWriter(strLogFile, true);
        sw.WriteLine("1. UnInstall Start: " + DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString());
        // Passing false selects UninstallAsActiveX.bat. Its errors are logged to DriverLog.txt
        // inside InstallBytescout and do not reach this catch, so Log.txt still gets the end line.
        InstallBytescout(false);

		sw.WriteLine("4. UnInstall End:   " + DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString());
        sw.Close();


        ShowDebugMsg("4. End Uninstall");
      }
      catch(Exception ex) {
			
        if (sw != null)
          sw.Close();
        StreamWriter streamWriter = new StreamWriter(strLogFile, true);
        streamWriter.WriteLine("UnInstall Exception: " + ex.Message + " Please try again");
        MessageBox.Show("UnInstall Exception: " + ex.Message);
        streamWriter.Close();
      }

    }
 

    //This function checks if the user want debug information to displayed on the installer as its installing.
    private void SetDebugState() {
      m_bInDebugState = false;
      // Debug message boxes appear only when this marker file exists; the check runs again at the
      // start of every install or uninstall.
      string strFile = "C:\\DebugFiles\\DebugGageViewVideoInstall.txt";
      if(File.Exists(strFile)) {
        m_bInDebugState = true;
      }
    }

    //This function checks if the user want debug information to displayed on the installer as its installing.
    private void ShowDebugMsg(string DebugMsg) {
      if(m_bInDebugState)
        MessageBox.Show(DebugMsg);
    }
    


    //This function checks if the Machine is 32 bits or 64 bit

    private bool IsOS64Bit(){
      bool bIs64Bit = false;
      // A 64-bit system has a SysWOW64 folder in its Windows folder, on whatever drive.
      if(Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "SysWOW64"))) {
        bIs64Bit = true;
      }
      return bIs64Bit;
    }


    private string GetApplicationInfPath() {	  
      string dllPath =  GetType().Assembly.Location;
      string strPath = Path.GetDirectoryName(dllPath);

      m_bIs64Bit = IsOS64Bit();
	  
      return strPath;
    }



    public void InstallBytescout(bool bInstall) {
      string dllPath =  GetType().Assembly.Location;
      string strPath = Path.GetDirectoryName(dllPath);
      string strLogFile = strPath + "\\DriverLog.txt";
      StreamWriter sw = null;
      try {
        ShowDebugMsg("Begin InstallBytescout strLogFile:" + strLogFile);
        sw = new StreamWriter(strLogFile, true);
        sw.WriteLine("InstallBytescout Start: " + DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString());
        sw.Close();

        ShowDebugMsg("2. strPath:" + strPath);
        sw = new StreamWriter(strLogFile, true);
        // This writer stays open until after the batch file exits; on an exception before then the
        // catch closes it before it opens the same file again.
        sw.WriteLine("InstallBytescout Start: strPath = " + strPath);

	    Process proc = new Process();
        proc.EnableRaisingEvents=false;
	    string batFilePath = strPath + "\\BytescoutRedistributable\\";
        ShowDebugMsg("3. strBatFilePath: " + batFilePath);
        if (bInstall)
          proc.StartInfo.FileName = batFilePath + "InstallAsActiveX.bat";
        else
		  proc.StartInfo.FileName = batFilePath + "UninstallAsActiveX.bat";        

	    ShowDebugMsg("4. Start the Bat file: " + proc.StartInfo.FileName);
        sw.WriteLine("Run Batch File = " + proc.StartInfo.FileName);
								
        proc.StartInfo.CreateNoWindow = true;
        proc.StartInfo.UseShellExecute = false;
        proc.StartInfo.RedirectStandardOutput = true;
        proc.StartInfo.WorkingDirectory = strPath;
        ShowDebugMsg("5 Before proc.Start()");
	    proc.Start();
		// The redirected console output is read to its end, so the batch never blocks on a full
		// pipe; then this busy-waits until it exits, so uninstall does not go on while it is still
		// running.
		proc.StandardOutput.ReadToEnd();
		while(!proc.HasExited){}
		ShowDebugMsg("6. Begin Reg loop:");
        sw.Close();

		ShowDebugMsg("7. Done InstallBytescout");

      }
      catch(Exception ex) {

        if (sw != null)
          sw.Close();
        StreamWriter streamWriter = new StreamWriter(strLogFile, true);
        streamWriter.WriteLine("InstallBytescout Exception: " + ex.Message + " Please try again");
        streamWriter.Close();
      }

      ShowDebugMsg("End InstallBytescout");

    }


    public void RunInfRegistration(bool bInstall) {
      string dllPath =  GetType().Assembly.Location;
      string strPath = Path.GetDirectoryName(dllPath);
      string strLogFile = strPath + "\\DriverLog.txt";
      try {
        StreamWriter sw = new StreamWriter(strLogFile, true);
        sw.WriteLine("RunInfRegistration Start: " + DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString());
        sw.Close();
        string strInfRegPath = m_AppInfPath;

        sw = new StreamWriter(strLogFile, true);
        sw.WriteLine("RunInfRegistration Start: strInfRegPath = " + strInfRegPath);
        sw.Close();

        Hashtable htDriverCmdLine = new Hashtable();
        // This table is filled but never read; the arguments actually used are built below.
        htDriverCmdLine.Add("Epoch 6LT", " -inf mchpcdc.inf -silent -log log.txt ");

		Process proc = new Process();
        proc.EnableRaisingEvents=false;

        string strCmdLineAction = (bInstall) ? " install" : " uninstall";

        // m_bIs64Bit and m_AppInfPath are only set by GetApplicationInfPath, so that must run
        // before this method. With an unset path the file name becomes a bare "\wdreg.exe" and
        // Start throws, which lands in the catch.
        proc.StartInfo.FileName = strInfRegPath + ((m_bIs64Bit) ? "\\wdreg_64.exe" : "\\wdreg.exe");
        // The argument string ends with " install" or " uninstall" taken from bInstall; the tool
        // writes its own log.txt in the working directory, which is not DriverLog.txt.
        proc.StartInfo.Arguments = "-compat -inf Epoch6LT.inf -log log.txt" + strCmdLineAction ;
								
        proc.StartInfo.CreateNoWindow = true;
        proc.StartInfo.UseShellExecute = false;
        proc.StartInfo.RedirectStandardOutput = true;
        proc.StartInfo.WorkingDirectory = strInfRegPath;
	    proc.Start();
		// Same drain and busy-wait as the batch run: the registration tool must finish before
		// Install returns.
		proc.StandardOutput.ReadToEnd();
		while(!proc.HasExited){}

      }
      catch(Exception ex) {
			
        StreamWriter streamWriter = new StreamWriter(strLogFile, true);
        streamWriter.WriteLine("RunInfRegistration Exception: " + ex.Message + " Please try again");
        streamWriter.Close();
      }
    }



    protected override void Dispose( bool disposing ) {
      if( disposing ) {
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

 
    private void InitializeComponent() {
      components = new System.ComponentModel.Container();
    }
  }
}

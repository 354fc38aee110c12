/*
 * Passes links between processes over the named pipe "SELVEVEX_PIPE", and registers a SELVEVEX URL
 * protocol with Windows. The parameterless constructor starts a background thread that waits for
 * the pipe to exist, connects as its client, and raises OnUrlReceived for each line it reads. It
 * then loops back to wait for the next sender. The string constructor starts a background thread
 * that creates the pipe as a server, waits for a reader and writes the link once.
 * AddProtocolToRegistry writes the protocol keys so that opening a SELVEVEX URL launches the
 * program with the URL as its argument.
 */
using System;
using System.IO.Pipes;
using System.IO;
using System.Threading;
using GameCapture;

//============================================================================================================================

public class SELVEVEX_URL_Handler
{
    /// <summary>
    /// Handlers run on the listener thread, once per line read, and not on the thread that created
    /// the handler.
    /// </summary>
    public delegate void PassLink(string Link);
    public event PassLink OnUrlReceived;

    private Thread listenerThread = null;
    private Thread linkThread = null;

    //-----------------------------------------------------------------------------------------------------------------------

    public SELVEVEX_URL_Handler()
    {
        // Receiving side: as a background thread, the listener does not keep the process alive
        // when it exits.
        listenerThread = new Thread( new ThreadStart(SELVEVEX_LinkWatcher) );
        listenerThread.IsBackground = true;
        listenerThread.Start();
    }

    //-----------------------------------------------------------------------------------------------------------------------

    public SELVEVEX_URL_Handler(string link)
    {
        // An empty link starts no thread, so nothing is sent; otherwise the send runs
        // asynchronously and the constructor returns at once.
        if (!link.Equals(""))
        {
            linkThread = new Thread(new ParameterizedThreadStart(SELVEVEX_LinkSender));
            linkThread.IsBackground = true;
            linkThread.Start(link);
        }
    }

    //-----------------------------------------------------------------------------------------------------------------------

    public void SELVEVEX_LinkWatcher()
    {
        NamedPipeClientStream pipeClient = null;

        while(true)
        {
            try
            {
                // Polls every 250 ms until some sender has created the pipe; the outer loop
                // repeats this after each session ends.
                while(NamedPipeDoesNotExist("SELVEVEX_PIPE"))
                {
                    Thread.Sleep(250);
                }

                pipeClient = new NamedPipeClientStream
                    (
                        ".",
                        "SELVEVEX_PIPE",
                        PipeDirection.In
                    );

                pipeClient.Connect();

                StreamReader pipeReader = new StreamReader(pipeClient);
                string pipeLink = null;
                // ReadLine returns null once the sender closes its end, which ends this session.
                while ((pipeLink = pipeReader.ReadLine()) != null)
                {
                    if (OnUrlReceived != null)
                        OnUrlReceived(pipeLink);
                }
                pipeClient = null;
            }
            catch (System.IO.IOException)
            {
                // Pipe closed, executable being reconfigured, or disconnected.
            }
        }
    }
    
    //-----------------------------------------------------------------------------------------------------------------------

    [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "WaitNamedPipe", SetLastError = true)]
    static extern bool WaitNamedPipe(string lpNamedPipeName, uint nTimeOut);

    public static bool NamedPipeDoesNotExist(string pipeName) 
    { 
        try 
        { 
            int timeout = 0; 
            string normalizedPath = Path.GetFullPath(string.Format(@"\\.\pipe\{0}", pipeName)); 

            // On failure the last Win32 error decides: 0 and 2 count as missing, while any other
            // error counts as present, as success does.
            bool success = WaitNamedPipe(normalizedPath, (uint)timeout);
            if (!success) 
            { 
                int lastError = System.Runtime.InteropServices.Marshal.GetLastWin32Error(); 
                if (lastError == 0) 
                    return true; // Success, but didn't wait for some reason.

                if (lastError == 2) 
                    return true; // File not found error, pipe doesn't exist. 
            } 
            return false;
        }
        catch (Exception)

        { // On exceptions, assume that the pipe doesn't exist. 
            return true; 
        }
    }

    //-----------------------------------------------------------------------------------------------------------------------

    public void SELVEVEX_LinkSender(object linkObject)
    {
        string link = (string)linkObject;

        try
        {
            // The sending side acts as server: WaitForConnection blocks this background thread
            // until a watcher connects.
            NamedPipeServerStream pipeServer = new NamedPipeServerStream
                (
                    "SELVEVEX_PIPE",
                    PipeDirection.Out
                );

            pipeServer.WaitForConnection();

            StreamWriter pipeWriter = new StreamWriter(pipeServer);
            // AutoFlush pushes the line into the pipe right after WriteLine.
            pipeWriter.AutoFlush = true;
            pipeWriter.WriteLine(linkObject);
        }

        catch (System.IO.IOException)
        {
            // Pipe closed, or disconnected.
        }
    }

    //-----------------------------------------------------------------------------------------------------------------------

    public static void AddProtocolToRegistry()
    {
        // TraceIn and TraceOut bracket the work; because every exception inside the try is
        // swallowed, TraceOut runs even if registration fails, and callers cannot tell whether it
        // succeeded.
        var api = Game.VideoCaptureApi;

        var classDesc = "URL:SELVEVEX Capture";
        var methodName = "AddProtocolToRegistry";

        api.TraceIn(classDesc, methodName);

        try
        {
            // Register URL
            var key = "SELVEVEX";
            var desc = "URL:"+GameCaptureGlobals.PRODUCT_NAME_LONG+" Protocol";
            // Only the entry assembly's file name goes into the shell key's default value; the
            // open command below uses the executing assembly's full path, with %1 replaced by the
            // URL.
            var cmdLine = System.IO.Path.GetFileName( System.Reflection.Assembly.GetEntryAssembly().Location ) + " \"%1\"";
            var modDir = System.IO.Path.GetFullPath( System.Reflection.Assembly.GetExecutingAssembly().Location );

            var rClassesRoot = Microsoft.Win32.Registry.ClassesRoot;
            var rSELVEVEX = rClassesRoot.CreateSubKey( key );

            rSELVEVEX.SetValue( "", desc );
            // An empty "URL Protocol" value marks the key as a URL protocol handler.
            rSELVEVEX.SetValue( "URL Protocol", "" );

            var rShell = rSELVEVEX.CreateSubKey( "shell" );
            rShell.SetValue( "", cmdLine );

            // CreateSubKey opens the existing shell key again, then builds shell\open\command
            // beneath it.
            var rOpen = rSELVEVEX.CreateSubKey( "shell" );
            rOpen = rOpen.CreateSubKey( "open" );
            rOpen = rOpen.CreateSubKey( "command" );
            rOpen.SetValue( "", "\"" + modDir + "\" \"%1\"" );

            rShell.Close();
            rOpen.Close();
            rSELVEVEX.Close();
        }
        catch (Exception)
        {
            // Who cares.
        }

        api.TraceOut(classDesc, methodName);
    }
}

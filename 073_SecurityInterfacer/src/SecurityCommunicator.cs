using System;
using System.Text;
using System.Security.Permissions;
using System.ComponentModel;
using System.Threading;
using System.IO;
using System.IO.Ports;
using ZenroRo.Eeprom.Common;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SecurityInterfacer
{
    /// <summary>
    /// Only one operation at a time may hold operationId: an async read, an async write or a single
    /// command. Async work runs on a pool thread, replies are parsed on the SerialPort thread, and
    /// the two meet through ReceiveResponse and responseLock.
    /// </summary>
    public class SecurityCommunicator : IDisposable
    {
        //Timeout in ms for command to be responded to
        private const int TIMEOUT = 750;
        //Number of times the program will attempt to send and receive a packet before aborting
        private const int MAX_TRIES = 5;

        //Event handling Fields & Methods
        protected void OnOperationInProgressChanged()
        {
            if (OperationInProgressChanged != null)
                OperationInProgressChanged(this, EventArgs.Empty);
        }
        public event EventHandler OperationInProgressChanged;

        private void OnReadCompleted(ReadCompletedEventArgs e)
        {
            // The token is cleared and the port closed before the handlers run, so a handler can
            // start the next operation at once.
            lock (operationLock)
                operationId = null;
            Disconnect(null);
            if (ReadCompleted != null)
                ReadCompleted(this, e);
        }
        public event EventHandler<ReadCompletedEventArgs> ReadCompleted;

        protected void OnWriteFileCompleted(AsyncCompletedEventArgs e)
        {
            // Same order as in OnReadCompleted.
            lock (operationLock)
                operationId = null;
            Disconnect(null);
            if (WriteFileCompleted != null)
                WriteFileCompleted(this, e);
        }
        public event EventHandler<AsyncCompletedEventArgs> WriteFileCompleted;

        protected void OnProgressChanged(ProgressChangedEventArgs e)
        {
            //Event can be invoked synchronously as it is already dealing with async process
            if (ProgressChanged != null)
                ProgressChanged(this, e);
        }
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public enum TransmissionError : byte
        {
            Transmission = 0xF2,
            Connection = 0x00
        }

        public enum MessageType
        {
            IMessage, //Set or Clear Message
            RMessage, //Memory Message to Set an Address
            QMessage, //Error Code Request Message
            WMessage, //Lift Information Message
        }

        public enum State
        {
            Address,
            Length,
            QNumber,
            Type,
            Data,
            Checksum
        }

        #region Communication code (with producer-consumer pattern)

        private bool disposedValue = false;
        private SerialPort port;
        private object portLock = new object();
        private object operationLock = new object();
        private object responseLock = new object();
        AutoResetEvent ReceiveResponse = new AutoResetEvent(false);
        
        private int respQNum = 0x07;
        private int respType = 0x00;
        private int respIndex = 0;
        private State respAwaiting = State.Address;
        private int respChecksum = 0x00;
        private bool firstData = true;
        private object operationId;
        private bool cancelRequested = false;
        private byte[] response = new byte[0];
        private int respSize = 0x01;
        public byte[] dataRead;
        private byte currentAddress;
        private int QNumber = 0x08;


        /// <summary>
        /// DataReceived is hooked for the life of the port, so bytes that arrive while no command
        /// is waiting are still parsed.
        /// </summary>
        public SecurityCommunicator()
        {
            //Create and initialize the serial port.
            port = new SerialPort();
            port.DataReceived += new SerialDataReceivedEventHandler(ReceiveData);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    //Cancel the asynchronous operation
                    if (IsOperationInProgress)
                        this.CancelAsync();

                    //Release the serial port
                    lock (portLock)
                        port.Dispose();
                }
            }
            // Set on both paths. The finalizer path touches nothing, since the port is a managed
            // object.
            this.disposedValue = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~SecurityCommunicator()
        {
            Dispose(false);
        }

        /// <summary>
        /// Throw a <c>ObjectDisposedException</c> if the object already been disposed.
        /// </summary>
        private void CheckDisposed()
        {
            if (disposedValue)
                throw new ObjectDisposedException("SecurityCommunicator");
        }

        private void CheckOperationInProgress()
        {

            lock (operationLock)
            {
                // The test and the set happen under one lock, so when two starts race only one
                // passes. The new object is the token handed to AsyncOperationManager and comes
                // back as UserSuppliedState.
                if (operationId != null)
                    throw new InvalidOperationException(Properties.Resources.ProgrammerSingleUseMessage);
                operationId = new object();
                cancelRequested = false;
            }
        }

        #region Public methods

        /// <summary>
        /// Determines whether there is an asynchronous operation "in progress",
        /// i.e. a communication operation that has started but has yet to complete.
        /// </summary>
        /// <value><c>true</c> if an operation is in progress; otherwise, <c>false</c>.</value>
        public bool IsOperationInProgress
        {
            get
            {
                lock (operationLock)
                    return operationId != null;
            }
        }

        /// <summary>
        /// Gets or sets the serial port used for communication.
        /// </summary>
        /// <value>
        /// The serial port's COM port address (e.g. "COM1")
        /// </value>
        /// <exception cref="NullReferenceException">
        /// Occurs when trying to set a null string to be the port name.
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// Occurs when trying to set the port name while the port already is open
        /// </exception>
        public string PortName
        {
            get
            {
                CheckDisposed();

                return port.PortName;
            }
            set
            {
                CheckDisposed();

                // Taken under portLock so the name cannot change while the port is being opened or
                // read.
                lock (portLock)
                {
                    if (port.IsOpen)
                        throw new InvalidOperationException("Cannot set the port name while the port is open.");
                    port.PortName = value;
                }
            }
        }

        /// <summary>
        /// Initiate communication with a serial port.
        /// </summary>
        public void Connect(AsyncOperation asyncOp)
        {
            this.CheckDisposed();

            lock (portLock)
            {
                port.Open();
            }

            // Post raises the event on the context the operation was created on.
            if (asyncOp != null)
                //Post to UI thread
                asyncOp.Post(new SendOrPostCallback(DelegateConnectedChanged), null);
            else
                //Synchronous - just invoke directly
                OnOperationInProgressChanged();
        }

        /// <summary>
        /// Close connection to serial port.
        /// </summary>
        public void Disconnect(AsyncOperation asyncOp)
        {
            this.CheckDisposed();

            lock (portLock)
            {
                // Resetting respAwaiting drops any half-read frame so the next connection starts
                // at an address byte.
                if (port.IsOpen)
                {
                    //Clear serial port buffers
                    port.DiscardInBuffer();
                    port.DiscardOutBuffer();

                    //Close port connection
                    port.Close();

                    //Throw away any response
                    this.respAwaiting = State.Address;
                }
            }

            if (asyncOp != null)
                //Post to UI thread
                asyncOp.Post(new SendOrPostCallback(DelegateConnectedChanged), null);
            else
                //Synchronous - just invoke directly
                OnOperationInProgressChanged();
        }

        /// <summary>
        /// Send data to the connected programmer.
        /// </summary>
        private void SendCommand(byte[] data)
        {
            byte[] d;
            bool respComplete = false;
            int curTries = 0x01;
            if (data != null)
            {
                // A private copy is sent, so changing the caller's array cannot affect retries.
                d = new byte[data.Length];
                Array.Copy(data, 0, d, 0, data.Length);
            }
            else
                d = new byte[0];

            // Drops any half-parsed frame so the reply to this packet is read from its first byte.
            this.respAwaiting = State.Address;

            lock (portLock)
            {
                // If Disconnect has closed the port during a cancel, the send ends quietly;
                // otherwise this is a Transmission error.
                if (!port.IsOpen)
                {
                    if (!IsCancelled)
                        throw new TransmissionFailedException(TransmissionError.Transmission);
                    else
                        return;
                }
                
                // Set to null so that a null response afterwards means no data frame arrived for
                // this command. Retries do not set it to null again.
                response = null;
                ReceiveResponse.Reset();
                port.Write(d, 0, d.Length);
            }

            // Every retry resends the same bytes with the same sequence number. curTries starts at
            // 1, so there are at most four waits of TIMEOUT (about 3 s) before a Connection error.
            // Cancelling ends the loop without an error.
            while (curTries < MAX_TRIES && !respComplete && !IsCancelled)
            {
                if (ReceiveResponse.WaitOne(TIMEOUT, false))
                    lock (responseLock)
                    {
                        // A reply alone does not end the wait for an ordinary 0x49 packet. It
                        // counts only when respQNum, as the parser left it, equals the sequence
                        // byte sent in d[3]; otherwise the packet is sent again. Packets with a
                        // length byte above 4 and 0x23 at index 4, as built for R and W messages,
                        // are complete on any reply that passes the checksum.
                        if (!((d[2] == 0x49) && !((d[1] > 0x04) && (d[4] == 0x23))))
                            respComplete = true;
                        else if (d[3] == respQNum)
                            respComplete = true;
                        else
                            respComplete = false;
                    }
                if (!respComplete)
                {
                    curTries++;
                    lock (portLock)
                    {
                        if (!port.IsOpen)
                        {
                            if (!IsCancelled)
                                throw new TransmissionFailedException(TransmissionError.Transmission);
                            else
                                return;
                        }
                        
                        port.Write(d, 0, d.Length);
                    }
                }
            }

            if (!IsCancelled && !respComplete && curTries >= MAX_TRIES)
                throw new TransmissionFailedException(TransmissionError.Connection);
        }

        /// <summary>
        /// Handles any data received on the specified serial port.
        /// </summary>
        private void ReceiveData(object sender, SerialDataReceivedEventArgs e)
        {
            // Runs on the SerialPort event thread. All waiting bytes are read under portLock and
            // parsed outside it. A chunk can end partway through a frame or hold several frames,
            // so the parser state lives in fields, and every frame that passes its checksum sets
            // ReceiveResponse.
            bool completeResponse;
            byte[] response;
            int i;

            lock (portLock)
            {
                if (!port.IsOpen || e.EventType != SerialData.Chars || port.BytesToRead == 0)
                    return;

                response = new byte[port.BytesToRead];

                port.Read(response, 0, response.Length);
            }

            for (i = 0; i < response.Length; i++)
            {
                completeResponse = ProcessByte(response[i]);
                if (completeResponse)
                    ReceiveResponse.Set();
            }

        }

        private bool ProcessByte(byte curByte)
        {
            respChecksum += curByte;
            lock (responseLock)
            {
                switch (respAwaiting)
                {
                    case State.Address:
                        firstData = true;
                        respChecksum = curByte;
                        respIndex = 0x00;

                        // ConstructPacket puts the source in the high nibble and the destination
                        // in the low one, so only frames whose destination nibble is 0 start
                        // parsing. That is the source this class always sends from. Any other byte
                        // leaves the parser waiting for an address.
                        if ((curByte & 0x0F) == 0x00)
                            respAwaiting = State.Length;
                        else
                        {
                            respAwaiting = State.Address;
                        }
                        break;
                    case State.Length:
                        // The length byte counts everything after it: type, the optional sequence
                        // byte, data and checksum. Each of these except the data is subtracted
                        // from respSize, e.g. length 6 with type 0x72 leaves 6-1-1 = 4 data bytes.
                        respSize = curByte;
                        respAwaiting = State.Type;
                        break;
                    case State.Type:
                        respSize--;
                        respType = curByte;
                        switch (curByte)
                        {
                            // Only 0x64 frames carry a sequence byte. For these types respQNum is
                            // advanced here instead of being read from the frame.
                            case 0x72: //MEMORY_MSG
                            case 0x77: //MEMORY_MSG_LIFT_INFO

                                respQNum++;
                                respAwaiting = State.Data;
                                break;
                            case 0x64: //FAIL_MSG_DATA
                                respAwaiting = State.QNumber;
                                break;
                            case 0x71: //ERROR_CODE_MSG
                                respQNum++;
                                respAwaiting = State.Data;
                                break;
                                //Default handles all types that have not been implemented
                            default:
                                // The rest of an unknown frame is then read as possible address
                                // bytes.
                                respAwaiting = State.Address;
                                break;
                        }
                        break;
                    case State.QNumber:
                        respSize--;
                        respQNum = curByte;
                        respAwaiting = State.Data;
                        break;
                    case State.Data:
                        if (firstData)
                        {
                            // This takes off the checksum byte. A frame with no data bytes is
                            // dropped and never signals a reply.
                            respSize--;
                            if (respSize <= 0)
                            {
                                //Packet length leaves no room for data, discard it
                                respAwaiting = State.Address;
                                break;
                            }
                            // response is replaced as soon as a data frame starts, before its
                            // checksum is known.
                            response = new byte[respSize];
                            firstData = false;
                        }
                        // SendCommand may set response to null in the middle of a frame; that
                        // frame is then dropped.
                        if (response == null || respIndex >= response.Length)
                        {
                            respAwaiting = State.Address;
                            break;
                        }
                        response[respIndex] = curByte;
                        respIndex++;

                        if (respIndex >= response.Length)
                            respAwaiting = State.Checksum;
                        break;
                    case State.Checksum:
                        respAwaiting = State.Address;
                        // respChecksum restarts at the address byte, so a frame passes when all
                        // its bytes, checksum included, add up to a multiple of 256 (e.g. a total
                        // of 0x300).
                        if ((respChecksum % 256) == 0x00)
                            //Checksums Match
                            return true;
                        break;
                }
            }

            return false;
        }

        /// <summary>
        /// Method delegate for calling the asynchronous routine
        /// </summary>
        private delegate void ReadAsyncDelegate(byte[] MasterCode, byte DestAddress, int StartIndex, int Length, AsyncOperation asyncOp);

        /// <summary>
        /// Method delegate for calling the asynchronous write routine
        /// </summary>
        private delegate void WriteAsyncDelegate(byte[] data, Int16 Index, byte[] MasterCode, byte destAddress, AsyncOperation asyncOp);

        /// <summary>
        /// Starts an asynchronous read to an EEPROM device
        /// </summary>
        /// <param name="MasterCode">The Master Code to be used in the read operation</param>
        /// <param name="DestAddress">The destination address of the ELEVATE receiver</param>
        /// <param name="StartIndex">The starting address on the EEPROM device to read from</param>
        /// <param name="Length">The number of bytes on the EEPROM device to read from</param>
        /// <exception cref="InvalidOperationException">There is already an asynchronous operation in progress.</exception>
        public void ReadEepromAsync(byte[] MasterCode, byte DestAddress, int StartIndex, int Length)
        {
            this.CheckDisposed();
            this.CheckOperationInProgress();

            AsyncOperation asyncOp = AsyncOperationManager.CreateOperation(operationId);
            ReadAsyncDelegate worker = new ReadAsyncDelegate(ReadDelegateAsync);
            worker.BeginInvoke(MasterCode, DestAddress, StartIndex, Length, asyncOp, null, null);
        }

        public void ReadEepromAsync(byte[] MasterCode, byte DestAddress, int StartIndex)
        {
            // Reads up to the end of the 0x1000-byte space, e.g. StartIndex 0x100 reads 0xF00
            // bytes.
            ReadEepromAsync(MasterCode, DestAddress, StartIndex, 0x1000 - StartIndex);
        }

        public void WriteFileAsync(Int16 Index, byte[] MasterCode, string fileName, byte destAddress)
        {
            // Errors from IntelHexReader are thrown on the caller's thread, before any operation
            // starts.
            if (!File.Exists(fileName))
                throw new FileNotFoundException("Cannot find the file requested for writing.", fileName);

            WriteFileAsync(Index, MasterCode, IntelHexReader.ReadFile(fileName), destAddress);
        }


        public void WriteFileAsync(Int16 Index, byte[] MasterCode, byte[] data, byte destAddress)
        {
            this.CheckDisposed();

            if (data == null)
                throw new ArgumentNullException("data");

            // data is checked before the token is taken, so a bad argument never leaves an
            // operation marked as running.
            this.CheckOperationInProgress();

            AsyncOperation asyncOp = AsyncOperationManager.CreateOperation(operationId);
            WriteAsyncDelegate worker = new WriteAsyncDelegate(WriteDelegateAsync);
            worker.BeginInvoke(data, Index, MasterCode, destAddress, asyncOp, null, null);
        }

        /// <summary>
        /// Ends any asynchronous operations prematurely.
        /// </summary>
        public void CancelAsync()
        {
            lock (operationLock)
            {
                // Only marks the operation cancelled; the token is held until completion releases
                // it. The worker sees this at its next IsCancelled check, and
                // SendCommand stops retrying without an error.
                cancelRequested = true;
            }
        }
        #endregion

        #region Async Read Methods

        /// <summary>
        /// Determines if the current asynchronous read has been cancelled.
        /// </summary>
        private bool IsCancelled
        {
            // Also true when no operation has started, and once completion has cleared the token.
            get
            {
                lock (operationLock)
                {
                    return (operationId == null || cancelRequested);
                }
            }
        }

        /// <summary>
        /// The function calls will be executed on another thread.
        /// </summary>
        /// <param name="MasterCode">The Master Code to be used in the read operation</param>
        /// <param name="DestAddress">The destination address of the ELEVATE receiver</param>
        /// <param name="StartIndex">The starting address on the EEPROM device to read from</param>
        /// <param name="Length">The number of bytes on the EEPROM device to read from</param>
        /// <param name="asyncOp">The object keeping track of the asynchronous program</param>
        private void ReadDelegateAsync(byte[] MasterCode, byte DestAddress, int StartIndex, int Length, AsyncOperation asyncOp)
        {
            Exception err = null;
            this.currentAddress = DestAddress;

            // Set to null first so a read that fails before the code is accepted reports null, not
            // the previous read's data.
            this.dataRead = null;
            
            //Perform op unless it was cancelled.
            if (!IsCancelled)
            {
                short i = 0;
                try
                {

                    Connect(asyncOp);

                    // Login order is fixed. A 0x2A message goes first and its reply must be 0x04
                    // or 0x28. Next comes the master code followed by 0x23, and only a reply of
                    // 0x00 or 0x32 lets the read go on.
                    byte[] command = new byte[1] { 0x2A };
                    SendCommand(ConstructPacket(MessageType.IMessage, command, 0, DestAddress));

                    command = new byte[MasterCode.Length + 1];
                    MasterCode.CopyTo(command, 0);
                    command[command.Length - 1] = 0x23;

                    if (response != null)
                    {
                        if (response[0] == 0x04 || response[0] == 0x28)
                        {
                            SendCommand(ConstructPacket(MessageType.IMessage, command, 0, DestAddress));
                        }
                        else
                            throw new Exception("Error sending Master Code, Read aborted.");
                    }
                    else
                        throw new Exception("Error sending Master Code, Read aborted.");

                    if (response != null)
                    {
                        if (response[0] == 0x00 || response[0] == 0x32)
                        {
                            command = new byte[4] { 0x32, 0x35, 0x35, 0x23 };
                            SendCommand(ConstructPacket(MessageType.IMessage, command, 0, DestAddress));

                            byte[] data = new byte[3];

                            // The address goes out low byte first, e.g. 0x0123 is sent as 0x23,
                            // 0x01; the count 0x10 asks for 16 bytes per request.
                            i = (short)StartIndex;
                            // e.g. StartIndex 0x100 and Length 20 request blocks at 0x100 and
                            // 0x110, and the second is clipped to 4 bytes.
                            int endIndex = StartIndex + Length;

                            // A Length outside 1..4096 gets a 4096-byte buffer.
                            if (Length > 0 && Length <= 4096)
                                dataRead = new byte[Length];
                            else
                                dataRead = new byte[4096];

                            while (!IsCancelled && (i < endIndex))
                            {
                                //Assemble the command packet 2 bytes for address, 1 byte for amount to read
                                data[0] = (byte)(i & 0xFF);
                                data[1] = (byte)(i >> 8);
                                data[2] = 0x10;

                                SendCommand(ConstructPacket(MessageType.RMessage, data, 0, DestAddress));

                                //Clip the returned 1-16 byte data block to be within the specified bounds of the operation
                                if (i + response.Length > endIndex)
                                    Array.Copy(response, 0, dataRead, i - StartIndex, endIndex - i);
                                else
                                    Array.Copy(response, 0, dataRead, i - StartIndex, response.Length);

                                //If the data block is more than 16 bytes, this will not be executed and the 
                                //Elevator system will pass data as if 16 bytes were read, to come back.
                                if (response.Length <= 16)
                                    i += (short)response.Length;
                                // Percent of the requested bytes, e.g. 32 of 64 gives 50.
                                asyncOp.Post(new SendOrPostCallback(DelegateProgressChanged),
                                    new ProgressChangedEventArgs(100 * (i - StartIndex) / Length, asyncOp.UserSuppliedState));
                            }
                        }
                        else
                        {
                            // A reply code not listed here raises no error. The closing message is
                            // still sent and the read completes with null dataRead.
                            if (response[0] == 0x02)
                                throw new Exception("Master Code entered is an Invalid Code.");
                            else
                                if (response[0] == 0x03)
                                    throw new Exception("Master Code entered is a User Code, not a Master Code.");
                                else
                                    if (response[0] == 0x2B)
                                        throw new Exception("Master Code entered is a Floor Code, not a Master Code.");
                                    else
                                        if (response[0] == 0x04)
                                            throw new Exception("Security System did not respond to Master Code input, please try again.");
                        }
                    }

                    // Sent after the memory loop even when the loop stopped on cancel.
                    command = new byte[1] { 0x2A };
                    SendCommand(ConstructPacket(MessageType.IMessage, command, 0, DestAddress));

                }
                catch (TransmissionFailedException ex)
                {
                    // i / 0x10 gives the 16-byte block where the failure happened, e.g. 0x45 gives
                    // 4. Here i is the absolute address, not an offset from StartIndex.
                    err = new TransmissionFailedException(ex.Error, i / 0x10, ex.Message, ex.InnerException);
                }
                catch (Exception ex)
                {
                    err = ex;
                }
            }

            //Raise the completed event
            asyncOp.PostOperationCompleted(new SendOrPostCallback(DelegateReadCompleted),
                new ReadCompletedEventArgs(dataRead, err, IsCancelled, asyncOp.UserSuppliedState));

        }

        /// <summary>
        /// Invokes the ReadCompleted event.
        /// </summary>
        /// <param name="state"></param>
        private void DelegateReadCompleted(object state)
        {
            OnReadCompleted((ReadCompletedEventArgs)state);
        }
        /// <summary>
        /// Invokes the ProgressChanged event.
        /// </summary>
        /// <param name="state"></param>
        private void DelegateProgressChanged(object state)
        {
            OnProgressChanged((ProgressChangedEventArgs)state);
        }
        /// <summary>
        /// Invokes the OperationInProgressChanged event.
        /// </summary>
        /// <param name="state"></param>
        private void DelegateConnectedChanged(object state)
        {
            OnOperationInProgressChanged();
        }

        #endregion

        #region Async Write Methods

        /// <summary>
        /// The function calls will be executed on another thread.
        /// </summary>
        /// <param name="MasterCode">The Master Code to be used in the write operation.</param>
        /// <param name="Index">The starting address on the EEPROM device to write to, or 0 to follow the data position.</param>
        /// <param name="asyncOp">The object keeping track of the asynchronous program</param>
        /// <param name="data">The data to be written.</param>
        /// <param name="destAddress">The destination address of the ELEVATE receiver</param>
        private void WriteDelegateAsync(byte[] data, Int16 Index, byte[] MasterCode, byte destAddress, AsyncOperation asyncOp)
        {
            this.currentAddress = destAddress;

            Exception err = null;
            int addLength = 0x10;

            //Perform op unless it was cancelled.
            if (!IsCancelled)
            {
                short i = 0;
                try
                {
                    // Three header bytes (address low, address high, count) plus 16 data bytes.
                    byte[] dataBlock = new byte[3 + 0x10];

                    Connect(asyncOp);

                    byte[] command = new byte[1] { 0x2A };
                    SendCommand(ConstructPacket(MessageType.IMessage, command, 0, destAddress));

                    command = new byte[MasterCode.Length + 1];
                    MasterCode.CopyTo(command, 0);
                    command[command.Length - 1] = 0x23;

                    if (response != null)
                    {
                        if (response[0] == 0x04 || response[0] == 0x28)
                        {
                            SendCommand(ConstructPacket(MessageType.IMessage, command, 0, destAddress));
                        }
                        else
                            throw new Exception("Error sending Master Code, Write aborted.");
                    }
                    else
                        throw new Exception("Error sending Master Code, Write aborted.");

                    if (response != null)
                    {
                        if (response[0] == 0x00 || response[0] == 0x32)
                        {
                            command = new byte[4] { 0x32, 0x35, 0x35, 0x23 };
                            SendCommand(ConstructPacket(MessageType.IMessage, command, 0, destAddress));

                            while (!IsCancelled && (i < data.Length))
                            {

                                // Index 0 means device addresses follow the offset into data,
                                // starting at 0x0000.
                                if (Index != 0)
                                {
                                    //Assemble the command packet 2 bytes for address, 1 byte for amount to write
                                    dataBlock[0] = (byte)(Index & 0xFF);
                                    dataBlock[1] = (byte)(Index >> 8);

                                    //This ensures the data written ends up being correctly aligned on the sub-page.
                                    addLength = 0x10 - (Index & 0xF);
                                    //Update the index
                                    Index = (short)(Index + addLength);
                                }
                                else
                                {
                                    //Assemble the command packet 2 bytes for address, 1 byte for amount to write
                                    dataBlock[0] = (byte)(i & 0xFF);
                                    dataBlock[1] = (byte)(i >> 8);
                                }


                                // e.g. with 20 bytes of data the second block has count 4 and its
                                // unused payload bytes are zeroed. The packet is always built from
                                // the full dataBlock; the count at index 2 says how many bytes are
                                // real.
                                if ((i + addLength) > data.Length)
                                {
                                    dataBlock[2] = (byte)(data.Length - i);
                                    Array.Clear(dataBlock, 3, addLength);
                                    Array.Copy(data, i, dataBlock, 3, (data.Length - i));
                                }
                                else
                                {
                                    dataBlock[2] = (byte)addLength;
                                    Array.Copy(data, i, dataBlock, 3, addLength);
                                }

                                i += (short)addLength;

                                SendCommand(ConstructPacket(MessageType.WMessage, dataBlock, 0, destAddress));
                                asyncOp.Post(new SendOrPostCallback(DelegateProgressChanged),
                                    new ProgressChangedEventArgs((int)(((float)(100 * i)) / (data.Length)), asyncOp.UserSuppliedState));
                            }

                        }
                        else
                        {
                            // As in the read, a reply code not listed here raises no error.
                            if (response[0] == 0x02)
                                throw new Exception("Master Code entered is an Invalid Code.");
                            else
                                if (response[0] == 0x03)
                                    throw new Exception("Master Code entered is a User Code, not a Master Code.");
                                else
                                    if (response[0] == 0x2B)
                                        throw new Exception("Master Code entered is a Floor Code, not a Master Code.");
                                    else
                                        if (response[0] == 0x04)
                                            throw new Exception("Timing Error, please try again.");
                        }
                    }

                    command = new byte[1] { 0x2A };
                    SendCommand(ConstructPacket(MessageType.IMessage, command, 0, destAddress));

                }
                catch (TransmissionFailedException ex)
                {
                    // Here i is the offset into data, not the device address.
                    err = new TransmissionFailedException(ex.Error, i/0x10, ex.Message, ex.InnerException);
                }
                catch (Exception ex)
                {
                    err = ex;
                }
            }

            //Raise the completed event
            asyncOp.PostOperationCompleted(new SendOrPostCallback(DelegateWriteFileCompleted),
                new AsyncCompletedEventArgs(err, IsCancelled, asyncOp.UserSuppliedState));

        }

        /// <summary>
        /// Invokes the WriteCompleted event.
        /// </summary>
        /// <param name="state"></param>
        private void DelegateWriteFileCompleted(object state)
        {
            OnWriteFileCompleted((AsyncCompletedEventArgs)state);
        }
        #endregion
        #region Change ID/Get Message Methods

        public string GetCurrentMessage(byte address)
        {
            try
            {
                SendSingleCommand(null, address);
            }
            catch (Exception)
            {
                return null;
            }
            
            lock (responseLock) 
                {
                    if (response == null)
                        return null;

                    return Encoding.ASCII.GetString(response);
                }
        }

        /// <summary>
        /// data must not be null. Characters outside ASCII are sent as '?', and 0x23 is added at
        /// the end.
        /// </summary>
        public void SendSetPacket(string data, byte address)
        {
            byte[] command = new byte[data.Length + 1];
            Encoding.ASCII.GetBytes(data, 0, data.Length, command, 0);
            command[command.Length-1] = 0x23;
            SendSingleCommand(command, address);
        }

        /// <summary>
        /// The same single 0x2A byte opens and closes the reads and writes.
        /// </summary>
        public void SendClearPacket(byte address)
        {
            SendSingleCommand(new byte[] {0x2A}, address);
        }

        /// <summary>
        /// Runs on the caller's thread and blocks through the retries, up to about 3 s. It throws
        /// InvalidOperationException while an async read or write holds the token. The token is
        /// always released afterwards.
        /// </summary>
        private void SendSingleCommand(byte[] data, byte address)
        {
            this.CheckDisposed();

            this.CheckOperationInProgress();

            try
            {
                SendCommand(ConstructPacket(MessageType.IMessage, data, 0, address));
            }
            finally
            {
                //Op is complete (or has failed), so we can release lock
                //and allow new operations to begin.
                lock (operationLock)
                {
                    operationId = null;
                }
            }

        }

        #endregion
        #endregion
        #region Util methods

        /// <summary>
        /// Constructs a data packet to be <c>Write</c>n to the serial port.
        /// </summary>
        /// <param name="data">The data to be contained in the packet</param>
        /// <returns>A fully formed data packet, ready for transmission</returns>
        private byte[] ConstructPacket(MessageType MType, byte[] data, byte messageSource, byte messageDestination)
        {
            byte[] packet;

            switch(MType)
            {
                case MessageType.IMessage:
                        // null data gives a bare 5-byte packet.
                        if (data == null)
                            packet = new byte[5];
                        else
                        {
                            // Data starts at index 4 after the type and sequence bytes, and one
                            // byte is left after it.
                            packet = new byte[data.Length + 5];
                            Array.Copy(data, 0, packet, 4, data.Length);
                        }
                        packet[2] = 0x49;
                        packet[3] = (byte)(QNumber);
                        break;
                case MessageType.RMessage:
                        // Data starts at index 6, after 0x23 and the message type byte at indices
                        // 4 and 5, and one byte is left after it.
                        packet = new byte[data.Length + 7];
                        packet[2] = 0x49;
                        packet[3] = (byte)(QNumber);
                        packet[4] = 0x23;
                        packet[5] = 0x52;
                        Array.Copy(data, 0, packet, 6, data.Length);
                        break;
               case MessageType.QMessage:
                        packet = new byte[4];
                        packet[2] = 0x51;
                        break;
                case MessageType.WMessage:
                        packet = new byte[data.Length + 7];
                        packet[2] = 0x49;
                        packet[3] = (byte)(QNumber);
                        packet[4] = 0x23;
                        packet[5] = 0x57;
                        Array.Copy(data, 0, packet, 6, data.Length);
                        break;
                //Safe, shouldn't get called because of how I use the function
                default:
                    packet = new byte[0];
                    break;
                
            }

            if (packet.Length > 0)
            {
                // Only the low nibble of the destination is kept, e.g. source 0 and destination
                // 0x15 give 0x05.
                packet[0] = (byte)(((messageSource << 4) & 0xF0)| (messageDestination & 0x0F));
                packet[1] = (byte)(packet.Length - 2);

                ChecksumHelper.FillChecksum(packet);
            }

            // Every packet built takes a new sequence number, Q messages included. After 255 it
            // wraps to 8, so 0 to 7 are never sent.
            QNumber++;
            if (QNumber >= 256)
                QNumber = 8;

            return packet;
        }
        #endregion
        /// <summary>
        /// AutoFlush keeps each line on disk even if the logger is never disposed. writeLock keeps
        /// lines from the UI, pool and serial threads from interleaving.
        /// </summary>
        private class Logger : IDisposable
        {
            private bool disposedValue = false;
            private StreamWriter sw;
            private object writeLock = new object();

            public Logger(string fileName)
            {
                this.sw = new StreamWriter(fileName);
                sw.AutoFlush = true;
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            protected virtual void Dispose(bool disposing)
            {
                if (!this.disposedValue)
                {
                    if (disposing && sw != null)
                        sw.Dispose();
                }
                this.disposedValue = true;
            }

            #region Writing methods

            public void WriteUiThread()
            {
                lock (writeLock)
                {
                    sw.WriteLine(string.Format("UI thread is thread {0}", this.GetThreadString()));
                }
            }

            public void WriteString(string msg)
            {
                lock (writeLock)
                {
                    sw.WriteLine(msg);
                }
            }

            public void WriteSendMessage(byte[] data, int sendTries, int stackDepth)
            {
                lock (writeLock)
                {
                    sw.WriteLine(GetCallerFromStackTrace(stackDepth + 1));
                    sw.WriteLine(string.Format(
                        "Sending {0} as try {1} on thread {2}", this.GetDataString(data),
                        sendTries, this.GetThreadString()));
                }
            }
            public void WriteReceiveMessage(byte[] data, State awaiting)
            {
                lock (writeLock)
                {
                    sw.WriteLine(string.Format(
                        "Process byte {0} as {1} on {2}",
                        GetDataString(data), awaiting, GetThreadString()));
                }
            }

            #endregion
            #region Getting data-strings

            private string GetThreadString()
            {
                Thread t = Thread.CurrentThread;
                return t.ManagedThreadId.ToString() + (t.IsThreadPoolThread ? "TP" : "");
            }

            private string GetDataString(byte[] data)
            {
                // Each byte becomes two hex digits, e.g. {0x0A, 0xFF} gives "0A, FF".
                return String.Join(", ", Array.ConvertAll(data, 
                    item =>
                    {
                        return item.ToString("X2");
                    }));
            }

            private string GetCallerFromStackTrace(int depth)
            {
                //Get stack trace
                string stackTrace = Environment.StackTrace;
                string[] frames = stackTrace.Split(new[] { Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries);
                //Jump out this method and to caller method
                depth += 3;
                if (depth >= 0 && depth < frames.Length)
                    return frames[depth];
                else
                    //Unable to get caller normally, so send the entire stack trace
                    return frames[frames.Length - 1];
            }

            #endregion
        }
    }
}

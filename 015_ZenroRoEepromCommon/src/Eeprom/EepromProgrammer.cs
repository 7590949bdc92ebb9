/*
 * Drives an EEPROM programmer over a serial port, reading a part's contents or writing a byte
 * array to it in 16-byte blocks on a background call. A public read or write claims a single
 * operation token, and a worker method then opens the port and exchanges framed commands through
 * SendCommand. SendCommand waits on an AutoResetEvent that the port's DataReceived handler signals
 * once ProcessByte has parsed a reply with a valid checksum. Progress, completion and connection
 * changes are posted through an AsyncOperation to the context that started the operation. Unless
 * the object is disposed, completion handlers call CancelAsync, which clears the token and closes
 * the port so another operation can start.
 */
using System.Runtime.CompilerServices;

namespace ZenroRo.Eeprom.Common.Eeprom
{
    /// <summary>
    /// Follows the event-based asynchronous pattern: ReadEepromAsync and WriteFileAsync return at
    /// once, and results reach subscribers only through events.
    /// </summary>
    public class EepromProgrammer : System.IDisposable
    {
        #region IDisposable Support
        /// <summary>
        /// Set by Dispose(bool); once true, CheckDisposed throws and the completion handlers skip
        /// CancelAsync.
        /// </summary>
        private bool disposedValue;
        /// <summary>
        /// The one port used both to send frames and to receive replies; opens, closes, reads and
        /// writes happen under portLock because DataReceived runs on a separate thread.
        /// </summary>
        private System.IO.Ports.SerialPort port;
        private object portLock = new object();
        /// <summary>
        /// Guards operationId, whose presence marks an operation in progress and whose absence is
        /// read as cancellation.
        /// </summary>
        private object operationLock = new object();
        /// <summary>
        /// Held while ProcessByte updates the reply parser and while SendCommand reads respCommand,
        /// so a reply is not inspected half-written.
        /// </summary>
        private object responseLock = new object();
        private System.EventHandler OperationInProgressChangedEvent;


        /// <summary>
        /// Creates the port unopened and hooks DataReceived to the reply parser; PortName can be
        /// changed only while the port is closed.
        /// </summary>
        public EepromProgrammer() : base()
        {
            ReceiveResponse = new System.Threading.AutoResetEvent(false);
            port = new System.IO.Ports.SerialPort();
            port.DataReceived += ReceiveData;
        }

        /// <summary>
        /// Cancels a running operation, which also closes the port, then disposes the port and the
        /// reply event; later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (IsOperationInProgress)
                        CancelAsync();
                    // Disposed under portLock so ReceiveData cannot be reading the port at the
                    // same moment.
                    lock (portLock)
                        port.Dispose();
                    ReceiveResponse.Close();
                }
            }

            disposedValue = true;
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        #endregion
        #region Port Properties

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
                lock (portLock)
                {
                    if (port.IsOpen)
                        throw new System.InvalidOperationException("Cannot set the port name while the port is open.");
                    port.PortName = value;
                }
            }
        }

        /// <summary>
        /// Opens the port and raises OperationInProgressChanged, posted to the caller's context
        /// when an AsyncOperation is given; an open failure reaches the worker's catch and becomes
        /// the completion error.
        /// </summary>
        private void Connect(System.ComponentModel.AsyncOperation asyncOp)
        {
            CheckDisposed();
            lock (portLock)
                port.Open();
            if (asyncOp == null)
                OnOperationInProgressChanged();
            else
                asyncOp.Post(DelegateConnectedChanged, null);
        }

        /// <summary>
        /// Polls without sleeping until the input buffer is empty or the port is already closed, so
        /// bytes still arriving are consumed by ReceiveData before the port closes.
        /// </summary>
        private void Disconnect(System.ComponentModel.AsyncOperation asyncOp)
        {
            CheckDisposed();
            int bytesToRead;
            do
            {
                lock (portLock)
                {
                    bytesToRead = port.IsOpen ? port.BytesToRead : 0;
                }
            }
            while (bytesToRead != 0);
            lock (portLock)
                port.Close();

            if (asyncOp == null)
                OnOperationInProgressChanged();
            else
                asyncOp.Post(DelegateConnectedChanged, null);
        }

        #endregion
        #region Asynchronous Operations
        private void CheckDisposed()
        {
            if (disposedValue)
                throw new System.ObjectDisposedException(nameof(EepromProgrammer));
        }

        /// <summary>
        /// Checks and claims the token in one locked step, so of two concurrent starts only one
        /// succeeds and the other throws InvalidOperationException.
        /// </summary>
        private void CheckOperationInProgress()
        {
            lock (operationLock)
            {
                if (operationId is object)
                    throw new System.InvalidOperationException(Common.My.Resources.Resources.ProgrammerSingleUseMessage);
                operationId = new object();
            }
        }

        public void ReadEepromAsync(PartType part)
        {
            CheckDisposed();
            CheckOperationInProgress();
            // The token becomes the operation's user state, so it travels as UserSuppliedState in
            // every progress and completion argument.
            var asyncOp = System.ComponentModel.AsyncOperationManager.CreateOperation(operationId);
            var readDelegate = new ReadAsyncDelegate(ReadDelegateAsync);
            readDelegate.BeginInvoke(part, asyncOp, null, null);
        }


        /// <summary>
        /// The file is decoded before any dispose or in-progress check, so a missing or unreadable
        /// file throws from this call rather than through WriteFileCompleted.
        /// </summary>
        public void WriteFileAsync(PartType part, string fileName)
        {
            if (!System.IO.File.Exists(fileName))
                throw new System.IO.FileNotFoundException("Cannot find the file requested for writing.", fileName);
            WriteFileAsync(part, IntelHexReader.ReadFile(fileName));
        }

        public void WriteFileAsync(PartType part, byte[] data)
        {
            CheckDisposed();
            CheckOperationInProgress();
            if (data is null)
                throw new System.ArgumentNullException(nameof(data));
            var asyncOp = System.ComponentModel.AsyncOperationManager.CreateOperation(operationId);
            var writeDelegate = new WriteAsyncDelegate(WriteDelegateAsync);
            writeDelegate.BeginInvoke(data, part, asyncOp, null, null);
        }

        /// <summary>
        /// Clears the token, which the worker loops and SendCommand read as cancellation, then
        /// closes the port; a worker inside SendCommand stops at its next check without reporting
        /// an error.
        /// </summary>
        public void CancelAsync()
        {
            lock (operationLock)
                operationId = null;
            Disconnect(null);
        }

        /// <summary>
        /// Non-null while an operation runs; set by CheckOperationInProgress and cleared only by
        /// CancelAsync.
        /// </summary>
        private object operationId;

        public bool IsOperationInProgress
        {
            get
            {
                lock (operationLock)
                    return operationId is object;
            }
        }

        protected void OnOperationInProgressChanged()
        {
            // Copied to a local first so a handler removed on another thread between the check and
            // the call cannot leave null to invoke.
            var handler = OperationInProgressChangedEvent;
            if (handler is object)
                handler(this, System.EventArgs.Empty);
        }

        public event System.EventHandler OperationInProgressChanged
        {
            // Synchronized locks the instance for each add and remove, so concurrent subscriptions
            // do not lose each other's handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                OperationInProgressChangedEvent = (System.EventHandler)System.Delegate.Combine(OperationInProgressChangedEvent, value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                OperationInProgressChangedEvent = (System.EventHandler)System.Delegate.Remove(OperationInProgressChangedEvent, value);
            }
        }

        private System.EventHandler<ReadCompletedEventArgs> ReadCompletedEvent;
        /// <summary>
        /// Raises ReadCompleted, then releases the token and closes the port unless a handler
        /// disposed the object.
        /// </summary>
        protected void OnReadCompleted(ReadCompletedEventArgs e)
        {
            var handler = ReadCompletedEvent;
            if (handler is object)
                handler(this, e);
            if (!disposedValue)
                CancelAsync();
        }

        public event System.EventHandler<ReadCompletedEventArgs> ReadCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                ReadCompletedEvent = (System.EventHandler<ReadCompletedEventArgs>)System.Delegate.Combine(ReadCompletedEvent, value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ReadCompletedEvent = (System.EventHandler<ReadCompletedEventArgs>)System.Delegate.Remove(ReadCompletedEvent, value);
            }
        }

        private System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> WriteFileCompletedEvent;
        protected void OnWriteFileCompleted(System.ComponentModel.AsyncCompletedEventArgs e)
        {
            var handler = WriteFileCompletedEvent;
            if (handler is object)
                handler(this, e);
            if (!disposedValue)
                CancelAsync();
        }

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> WriteFileCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                WriteFileCompletedEvent = (System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)System.Delegate.Combine(WriteFileCompletedEvent, value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                WriteFileCompletedEvent = (System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)System.Delegate.Remove(WriteFileCompletedEvent, value);
            }
        }

        private System.EventHandler<System.ComponentModel.ProgressChangedEventArgs> ProgressChangedEvent;

        protected void OnProgressChanged(System.ComponentModel.ProgressChangedEventArgs e)
        {
            var handler = ProgressChangedEvent;
            if (handler is object)
                handler(this, e);
        }

        public event System.EventHandler<System.ComponentModel.ProgressChangedEventArgs> ProgressChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                ProgressChangedEvent = (System.EventHandler<System.ComponentModel.ProgressChangedEventArgs>)System.Delegate.Combine(ProgressChangedEvent, value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ProgressChangedEvent = (System.EventHandler<System.ComponentModel.ProgressChangedEventArgs>)System.Delegate.Remove(ProgressChangedEvent, value);
            }
        }

        /// <summary>
        /// Reads the absence of the token as cancellation, so it is also true once a completion
        /// handler has called CancelAsync.
        /// </summary>
        private bool IsCancelled
        {
            get
            {
                lock (operationLock)
                    return operationId is null;
            }
        }

        /// <summary>
        /// Each wait for a reply lasts TIMEOUT milliseconds, and SendCommand gives up after
        /// MAX_TRIES waits without an acknowledgement.
        /// </summary>
        private const int TIMEOUT = 500;
        private const int MAX_TRIES = 5;
        /// <summary>
        /// Signalled by ReceiveData for each complete reply with a good checksum; being auto-reset,
        /// one signal releases one wait in SendCommand.
        /// </summary>
        private System.Threading.AutoResetEvent ReceiveResponse;

        /// <summary>
        /// Sends StartTransmission, one SendData per 16-byte block, then TransmissionComplete,
        /// posting progress after each block. Errors are captured rather than thrown so the
        /// completion is always posted, with Cancelled taken from the token at that moment.
        /// </summary>
        private void WriteDelegateAsync(byte[] data, PartType part, System.ComponentModel.AsyncOperation asyncOp)
        {
            System.Exception errorEx = null;
            // If the token was cleared before the worker started, nothing is sent and only a
            // cancelled completion is posted.
            if (!IsCancelled)
            {
                int position = 0;
                try
                {
                    // One address byte and 16 data bytes; SendCommand wraps these 17 bytes into a
                    // 21-byte frame.
                    var packet = new byte[17];
                    Connect(asyncOp);
                    SendCommand(part, EepromCommand.StartTransmission, null);
                    while (!IsCancelled && position < data.Length)
                    {
                        // The block index travels as one byte: position 48 gives 3.
                        packet[0] = (byte)(position >> 4);
                        // The tail block is zero-padded: with 20 bytes of data the second block
                        // copies 4 bytes and leaves packet bytes 5 to 16 at zero.
                        if (position + 16 > data.Length)
                        {
                            System.Array.Clear(packet, 1, packet.Length - 1);
                            System.Array.Copy(data, position, packet, 1, data.Length - position);
                        }
                        else
                        {
                            System.Array.Copy(data, position, packet, 1, 16);
                        }

                        // Advanced before the send, so an error while sending the first block
                        // reports block 1 below.
                        position += 16;
                        SendCommand(part, EepromCommand.SendData, packet);
                        // Progress is the share of the array covered by sent blocks: for 48 bytes,
                        // after the first block 100*16/48 rounds to 33.
                        asyncOp.Post(DelegateProgressChanged, new System.ComponentModel.ProgressChangedEventArgs((int)System.Math.Round(100 * position / (double)data.Length), asyncOp.UserSuppliedState));
                    }

                    SendCommand(part, EepromCommand.TransmissionComplete, null);
                }
                catch (TransmissionFailedException ex)
                {
                    // Rebuilds the exception with the block index position/16 while keeping the
                    // device's error code, message and inner exception.
                    errorEx = new TransmissionFailedException(ex.Error, position / 16, ex.Message, ex.InnerException);
                }
                catch (System.Exception ex)
                {
                    errorEx = ex;
                }
            }

            asyncOp.PostOperationCompleted(DelegateWriteFileCompleted, new System.ComponentModel.AsyncCompletedEventArgs(errorEx, IsCancelled, asyncOp.UserSuppliedState));
        }

        private void DelegateWriteFileCompleted(object state)
        {
            OnWriteFileCompleted(state as System.ComponentModel.AsyncCompletedEventArgs);
        }

        /// <summary>
        /// Requests blocks with ReadData and copies each reply's data into an array sized by
        /// GetDataLength, advancing by the reply length. The array is delivered even on error or
        /// cancellation, holding whatever was copied, or empty if nothing started.
        /// </summary>
        private void ReadDelegateAsync(PartType part, System.ComponentModel.AsyncOperation asyncOp)
        {
            byte[] data = new byte[0];
            System.Exception errorEx = null;
            if (!IsCancelled)
            {
                int position = 0;
                try
                {
                    Connect(asyncOp);
                    SendCommand(part, EepromCommand.StartTransmission, null);
                    // A part with no defined length gives an empty array, so no blocks are
                    // requested and only TransmissionComplete follows.
                    data = new byte[GetDataLength(part)];
                    var packet = new byte[1];
                    while (!IsCancelled && position < data.Length)
                    {
                        // The request carries the 16-byte block index as a single byte, as a
                        // write's address byte does: position 272 gives 17.
                        packet[0] = (byte)(position >> 4);
                        SendCommand(part, EepromCommand.ReadData, packet);
                        // The last reply is trimmed to fit: for a 511-byte part at position 496
                        // with a 16-byte reply, only 15 bytes are copied.
                        if (position + response.Length > data.Length)
                        {
                            System.Array.Copy(response, 0, data, position, data.Length - position);
                        }
                        else
                        {
                            System.Array.Copy(response, 0, data, position, response.Length);
                        }

                        position += response.Length;
                        asyncOp.Post(DelegateProgressChanged, new System.ComponentModel.ProgressChangedEventArgs((int)System.Math.Round(100 * position / (double)data.Length), asyncOp.UserSuppliedState));
                    }

                    SendCommand(part, EepromCommand.TransmissionComplete, null);
                }
                catch (TransmissionFailedException ex)
                {
                    errorEx = new TransmissionFailedException(ex.Error, position / 16, ex.Message, ex.InnerException);
                }
                catch (System.Exception ex)
                {
                    errorEx = ex;
                }
            }

            // A normal finish leaves the token set, so Cancelled is false until the completion
            // handler's CancelAsync runs.
            asyncOp.PostOperationCompleted(DelegateReadCompleted, new ReadCompletedEventArgs(data, errorEx, IsCancelled, asyncOp.UserSuppliedState));
        }

        private void DelegateReadCompleted(object state)
        {
            OnReadCompleted(state as ReadCompletedEventArgs);
        }

        private void DelegateProgressChanged(object state)
        {
            OnProgressChanged(state as System.ComponentModel.ProgressChangedEventArgs);
        }

        private void DelegateConnectedChanged(object state)
        {
            OnOperationInProgressChanged();
        }
        #endregion
        #region Communication Code

        /// <summary>
        /// Codes written as the third byte of every frame.
        /// </summary>
        private enum EepromCommand : byte
        {
            SendData = 0x0,
            StartTransmission = 0x1,
            TransmissionComplete = 0x3,
            ReadData = 0x5
        }

        /// <summary>
        /// Builds a frame of length byte, part byte, command byte, optional payload and a final
        /// byte left for FillChecksum, sends it and blocks until a matching reply, a device error
        /// or exhausted retries. A 17-byte block gives a 21-byte frame, a bare command a 4-byte
        /// one.
        /// </summary>
        private void SendCommand(PartType part, EepromCommand command, byte[] data)
        {
            bool acknowledged = false;
            byte[] buffer;
            if (data is object)
            {
                buffer = new byte[4 + data.Length];
                System.Array.Copy(data, 0, buffer, 3, data.Length);
            }
            else
            {
                buffer = new byte[4];
            }

            buffer[0] = (byte)buffer.Length;
            buffer[1] = (byte)part;
            buffer[2] = (byte)command;
            ChecksumHelper.FillChecksum(buffer);
            // The expected reply is set before the write because ProcessByte may parse the reply
            // on the DataReceived thread before Write returns.
            switch (command)
            {
                case EepromCommand.StartTransmission:
                    {
                        expectedResponse = EepromResponse.StartTransmission;
                        break;
                    }

                case EepromCommand.TransmissionComplete:
                    {
                        expectedResponse = EepromResponse.TransmissionComplete;
                        break;
                    }

                case EepromCommand.SendData:
                    {
                        expectedResponse = EepromResponse.PacketReceived;
                        break;
                    }

                case EepromCommand.ReadData:
                    {
                        expectedResponse = EepromResponse.ReadData;
                        break;
                    }
            }

            expectedPart = (byte)part;
            // Resets the parser so a partial frame from an earlier exchange is dropped and the
            // next byte is read as a length.
            respAwaiting = State.Length;
            int tries = 0;
            lock (portLock)
            {
                // A closed port after cancellation ends the call quietly; a closed port without
                // cancellation fails as a transmission error.
                if (!port.IsOpen)
                {
                    if (!IsCancelled)
                        throw new TransmissionFailedException(EepromError.Transmission);
                    return;
                }

                port.Write(buffer, 0, buffer.Length);
            }
            
            // The frame is resent after every wait that times out, so a silent device receives six
            // writes and the call gives up after five waits, about 2.5 seconds.
            while (tries < MAX_TRIES && !acknowledged && !IsCancelled)
            {
                if (ReceiveResponse.WaitOne(TIMEOUT, false))
                {
                    lock (responseLock)
                    {
                        // A reply whose command byte is a defined EepromError, including 0x0 for
                        // Connection, ends the exchange with that error instead of an
                        // acknowledgement.
                        if (typeof(EepromError).IsEnumDefined(respCommand))
                            throw new TransmissionFailedException((EepromError)respCommand);
                        acknowledged = true;
                    }
                }

                if (!acknowledged)
                {
                    tries += 1;
                    lock (portLock)
                    {
                        if (!port.IsOpen)
                        {
                            if (!IsCancelled)
                                throw new TransmissionFailedException(EepromError.Transmission);
                            return;
                        }

                        port.Write(buffer, 0, buffer.Length);
                    }
                }
            }

            // Cancellation ends the loop without an exception; only an uncancelled run of
            // MAX_TRIES timeouts throws TimeoutException.
            if (!IsCancelled && !acknowledged)
            {
                if (tries >= MAX_TRIES)
                    throw new System.TimeoutException();
            }
        }

        /// <summary>
        /// Runs on the port's event thread: copies all waiting bytes under portLock, then parses
        /// them outside the lock and signals ReceiveResponse for each complete, valid reply.
        /// </summary>
        private void ReceiveData(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            byte[] buffer;
            lock (portLock)
            {
                if (!port.IsOpen)
                    return;
                // Only character data is read; end-of-file events and empty reads are ignored.
                if (e.EventType != System.IO.Ports.SerialData.Chars || port.BytesToRead == 0)
                    return;
                buffer = new byte[port.BytesToRead];
                port.Read(buffer, 0, buffer.Length);
            }

            int lastIndex = buffer.Length - 1;
            for (int i = 0; i <= lastIndex; i++)
            {
                bool result = ProcessByte(buffer[i]);
                if (result)
                    ReceiveResponse.Set();
            }
        }

        /// <summary>
        /// Steps through length, part, response code, data when the length announces any, then
        /// checksum. A mismatch returns to waiting for a length byte, and true comes only when the
        /// checksum byte brings the running sum to a multiple of 256.
        /// </summary>
        private bool ProcessByte(byte curByte)
        {
            // Every byte is summed, the checksum byte included; the Length state then restarts the
            // sum from the length byte.
            respChecksum += curByte;
            lock (responseLock)
            {
                switch (respAwaiting)
                {
                    case State.Length:
                        {
                            // Bytes outside 4 to 21 cannot start a frame, so they are skipped
                            // while the parser keeps waiting.
                            if (curByte < (byte)PacketLength.Command || curByte > (byte)PacketLength.Data)
                                return false;
                            // Data count is the length minus the three header bytes and the
                            // checksum: 21 expects 17 data bytes, 4 expects none.
                            response = new byte[curByte - (byte)PacketLength.Command];
                            respIndex = 0;
                            respChecksum = curByte;
                            respAwaiting = State.Part;
                            break;
                        }

                    case State.Part:
                        {
                            // A frame for another part is abandoned here, and its remaining bytes
                            // are then tested as possible length bytes.
                            if (curByte == expectedPart)
                            {
                                respAwaiting = State.Response;
                            }
                            else
                            {
                                respAwaiting = State.Length;
                            }

                            break;
                        }

                    case State.Response:
                        {
                            if (curByte == (byte)expectedResponse || typeof(EepromError).IsEnumDefined(curByte))
                            {
                                respCommand = curByte;
                                if (response is object && response.Length > 0)
                                {
                                    respAwaiting = State.Data;
                                }
                                else
                                {
                                    respAwaiting = State.Checksum;
                                }
                            }
                            else
                            {
                                respAwaiting = State.Length;
                            }

                            break;
                        }

                    // Fills response until the count taken from the length byte is reached.
                    case State.Data:
                        {
                            response[respIndex] = curByte;
                            respIndex += 1;
                            if (respIndex >= response.Length)
                                respAwaiting = State.Checksum;
                            break;
                        }

                    case State.Checksum:
                        {
                            respAwaiting = State.Length;
                            // The parser returns to Length whether or not the sum matches, so a
                            // corrupt frame raises no signal and SendCommand's wait times out and
                            // resends.
                            if (respChecksum % 256 == 0)
                                return true;
                            break;
                        }
                }
            }

            return false;
        }

        /// <summary>
        /// Bytes read back for each part; any other part gives 0.
        /// </summary>
        private int GetDataLength(PartType part)
        {
            switch (part)
            {
                case PartType.C66:
                    return 511;
                case PartType.C86:
                    return 2047;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Reply codes ProcessByte accepts as success for the matching command.
        /// </summary>
        private enum EepromResponse : byte
        {
            PacketReceived = 0xFF,
            StartTransmission = 0x2,
            TransmissionComplete = 0x4,
            ReadData = 0x6
        }

        /// <summary>
        /// Command and Data are the shortest and longest frame lengths ProcessByte accepts.
        /// </summary>
        private enum PacketLength : byte
        {
            Command = 4,
            Read = 5,
            Data = 21
        }

        /// <summary>
        /// Stages of ProcessByte; Data is skipped when the length byte announces no payload.
        /// </summary>
        private enum State
        {
            Length,
            Part,
            Response,
            Checksum,
            Data
        }

        /// <summary>
        /// Sent as the second byte of each frame and required as the second byte of each accepted
        /// reply.
        /// </summary>
        public enum PartType
        {
            C66 = 0x42,
            C86 = 0x56
        }

        private delegate void ReadAsyncDelegate(PartType part, System.ComponentModel.AsyncOperation asyncOp);

        /// <summary>
        /// Codes a reply can carry in place of the expected response; SendCommand turns them into
        /// TransmissionFailedException and also uses Transmission when it finds the port closed.
        /// </summary>
        public enum EepromError : byte
        {
            NoPart = 0xF0,
            WrongPart = 0xF1,
            Transmission = 0xF2,
            Connection = 0x0,
            /// <summary>
            /// A failure inside this library rather than one reported by the programmer.
            /// </summary>
            InternalError = 0xF3
        }

        /// <summary>
        /// Reply parser state, written by SendCommand before each write and by ProcessByte on the
        /// DataReceived thread; response and respCommand hold the last accepted reply.
        /// </summary>
        private EepromResponse expectedResponse;
        private byte expectedPart;
        private byte[] response;
        private int respIndex;
        private State respAwaiting = State.Length;
        private byte respCommand;
        private int respChecksum;
        private delegate void WriteAsyncDelegate(byte[] data, PartType part, System.ComponentModel.AsyncOperation asyncOp);

        #endregion

    }
}

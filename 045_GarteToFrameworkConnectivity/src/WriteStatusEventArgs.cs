using System;

namespace GarteTo.Framework.Connectivity {
	/// <summary>
	/// Data of WriteStatusEventHandler: the transaction whose asynchronous write completed
	/// (IOPCDataCallback.OnWriteComplete) and the HRESULT the server reported for it.
	/// </summary>
	public class WriteStatusEventArgs : EventArgs {
		private ITransaction transaction;
		private int error;

		public WriteStatusEventArgs(ITransaction transaction, int error) {
			this.transaction = transaction;
			this.error = error;
		}

		/// <summary>
		/// The transaction that was written.
		/// </summary>
		public ITransaction Transaction {
			get { return transaction; }
		}

		/// <summary>
		/// HRESULT of the write; 0 (S_OK) when every item was written.
		/// </summary>
		public int Error {
			get { return error; }
		}
	}
}

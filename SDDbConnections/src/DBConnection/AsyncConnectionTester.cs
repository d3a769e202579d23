using System;
using System.Data;
using System.Threading;
using System.Threading.Tasks;

namespace ZallaFen.DBConnection
{
    /// <summary>
    /// Tests a connection by opening and closing it in the background within a time limit, and
    /// reports the result through TestCompleted.
    /// </summary>
    public class AsyncConnectionTester
    {
        public event EventHandler<ConnectionTestEventArgs> TestCompleted;

        /// <summary>
        /// Opens and closes the connection. TestCompleted gets Success and the provider's message
        /// (or a time-out message after timeoutSeconds). A cancelled token throws
        /// OperationCanceledException and raises no event.
        /// </summary>
        public async Task StartTestAsync(IDbConnection connection, int timeoutSeconds, CancellationToken token)
        {
            Task test = Task.Run(() =>
            {
                connection.Open();
                connection.Close();
            });
            Task finished = await Task.WhenAny(test, Task.Delay(TimeSpan.FromSeconds(timeoutSeconds), token));
            token.ThrowIfCancellationRequested();

            if (finished != test)
                OnTestCompleted(false, "No connection within " + timeoutSeconds + " seconds.");
            else if (test.IsFaulted)
                OnTestCompleted(false, test.Exception.GetBaseException().Message);
            else
                OnTestCompleted(true, "Connection successful.");
        }

        private void OnTestCompleted(bool success, string message)
        {
            TestCompleted?.Invoke(this, new ConnectionTestEventArgs(success, message));
        }
    }

    public class ConnectionTestEventArgs : EventArgs
    {
        public ConnectionTestEventArgs(bool success, string message)
        {
            Success = success;
            Message = message;
        }

        public bool Success { get; }
        public string Message { get; }
    }
}

// Stand-in for the maker's utilities library (Cyretix.As.Oib.Common.Utilities), which cannot be had:
// makes each service call once, logs a failure with its key and endpoint, and rethrows it unchanged.
using System;
using Cyretix.As.Oib.Common.Proxy.Logging;

namespace Cyretix.As.Oib.Common.Utilities
{
    public delegate TResult FuncOut<in T1, in T2, in T3, in T4, in T5, in T6, in T7, in T8, in T9, TOut1, TOut2, out TResult>(
        T1 arg1, T2 arg2, T3 arg3, T4 arg4, T5 arg5, T6 arg6, T7 arg7, T8 arg8, T9 arg9, out TOut1 out1, out TOut2 out2);

    public delegate void ActionOut<in T1, TOut1, TOut2>(T1 arg1, out TOut1 out1, out TOut2 out2);

    /// <summary>
    /// Runs service calls for a proxy; TProxy names the contract the call goes through.
    /// </summary>
    public static class EndpointCache
    {
        public static TResult DoReliableCall<TResult, TProxy>(string strKey, string strEndpoint, Func<TResult> call)
        {
            return Invoke(strKey, strEndpoint, call);
        }

        public static TResult DoReliableCall<TResult, TProxy, T1>(string strKey, string strEndpoint,
            Func<T1, TResult> call, T1 arg1)
        {
            return Invoke(strKey, strEndpoint, () => call(arg1));
        }

        public static TResult DoReliableCall<TResult, TProxy, T1, T2>(string strKey, string strEndpoint,
            Func<T1, T2, TResult> call, T1 arg1, T2 arg2)
        {
            return Invoke(strKey, strEndpoint, () => call(arg1, arg2));
        }

        public static TResult DoReliableCall<TResult, TProxy, T1, T2, T3>(string strKey, string strEndpoint,
            Func<T1, T2, T3, TResult> call, T1 arg1, T2 arg2, T3 arg3)
        {
            return Invoke(strKey, strEndpoint, () => call(arg1, arg2, arg3));
        }

        public static TResult DoReliableCall<TResult, TProxy, T1, T2, T3, T4>(string strKey, string strEndpoint,
            Func<T1, T2, T3, T4, TResult> call, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            return Invoke(strKey, strEndpoint, () => call(arg1, arg2, arg3, arg4));
        }

        public static TResult DoReliableCall<TResult, TProxy, T1, T2, T3, T4, T5>(string strKey, string strEndpoint,
            Func<T1, T2, T3, T4, T5, TResult> call, T1 arg1, T2 arg2, T3 arg3, T4 arg4, T5 arg5)
        {
            return Invoke(strKey, strEndpoint, () => call(arg1, arg2, arg3, arg4, arg5));
        }

        public static TResult DoReliableCall<TResult, TProxy, T1, T2, T3, T4, T5, T6, T7>(string strKey, string strEndpoint,
            Func<T1, T2, T3, T4, T5, T6, T7, TResult> call, T1 arg1, T2 arg2, T3 arg3, T4 arg4, T5 arg5, T6 arg6, T7 arg7)
        {
            return Invoke(strKey, strEndpoint, () => call(arg1, arg2, arg3, arg4, arg5, arg6, arg7));
        }

        public static TResult DoReliableCallGetter<TResult, TProxy>(string strKey, string strEndpoint, Func<TResult> getter)
        {
            return Invoke(strKey, strEndpoint, getter);
        }

        public static void DoReliableCallVoid<TProxy>(string strKey, string strEndpoint, Action call)
        {
            Invoke(strKey, strEndpoint, () => { call(); return true; });
        }

        public static void DoReliableCallVoid<TProxy, T1>(string strKey, string strEndpoint, Action<T1> call, T1 arg1)
        {
            Invoke(strKey, strEndpoint, () => { call(arg1); return true; });
        }

        public static void DoReliableCallVoid<TProxy, T1, T2>(string strKey, string strEndpoint, Action<T1, T2> call,
            T1 arg1, T2 arg2)
        {
            Invoke(strKey, strEndpoint, () => { call(arg1, arg2); return true; });
        }

        public static TResult DoReliableCallOut<TResult, TProxy, T1, T2, T3, T4, T5, T6, T7, T8, T9, TOut1, TOut2>(
            string strKey, string strEndpoint, FuncOut<T1, T2, T3, T4, T5, T6, T7, T8, T9, TOut1, TOut2, TResult> call,
            T1 arg1, T2 arg2, T3 arg3, T4 arg4, T5 arg5, T6 arg6, T7 arg7, T8 arg8, T9 arg9, out TOut1 out1, out TOut2 out2)
        {
            try
            {
                return call(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, out out1, out out2);
            }
            catch (Exception ex)
            {
                LogFailure(strKey, strEndpoint, ex);
                throw;
            }
        }

        public static void DoReliableCallVoidOut<TProxy, T1, TOut1, TOut2>(string strKey, string strEndpoint,
            ActionOut<T1, TOut1, TOut2> call, T1 arg1, out TOut1 out1, out TOut2 out2)
        {
            try
            {
                call(arg1, out out1, out out2);
            }
            catch (Exception ex)
            {
                LogFailure(strKey, strEndpoint, ex);
                throw;
            }
        }

        private static TResult Invoke<TResult>(string strKey, string strEndpoint, Func<TResult> call)
        {
            try
            {
                return call();
            }
            catch (Exception ex)
            {
                LogFailure(strKey, strEndpoint, ex);
                throw;
            }
        }

        private static void LogFailure(string strKey, string strEndpoint, Exception ex)
        {
            Logger.DoLog(string.Format("EndpointCache: call of {0} at '{1}' failed.", strKey, strEndpoint), Logger.LogLevel.Warning, ex);
        }
    }
}

/*
 * Runs invoice-registration operations through a per-call business component. Each synchronous
 * method binds a fresh BPContext to callerId, builds a new BCEInvoiceRegistration, delegates one
 * call to it, and frees the context in finally whether the call returns or throws. A
 * TargetInvocationException coming out of that call is unwrapped so callers receive its inner
 * exception. Each Async variant hands its synchronous twin to Task.Run, so context setup, the call
 * and the release all happen together on one thread-pool thread. Get is public and returns a
 * lock-carrying result; the Modify_* members are internal and take the entity to change.
 */
using TORMETO.BaseFramework;
using System;
using System.Threading.Tasks;

namespace TORMETO.EITool
{
    public class CPEInvoiceRegistration
    {
        /// <summary>
        /// Returns null for a null source; otherwise calls Clone and casts the result back to T, so
        /// a Clone that returns some other type fails with InvalidCastException.
        /// </summary>
        protected T SafeClone<T>(T source) where T : class, ICloneable
        {
            if(source == null) 
            {
                return default(T);
            }

            return (T)source.Clone();
        }

        internal virtual BusinessEntityResult<BEEInvoiceRegistration> Modify_Request(string callerId, BEEInvoiceRegistration target)
        {
            try
            {
                // The context is set before the business component is constructed, so both its
                // construction and its call happen with the caller's context in place; a new
                // BPContext is created for every call.
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);
                return new BCEInvoiceRegistration().Modify_Request(target);
            }
            catch(System.Reflection.TargetInvocationException e)
            {
                // Only TargetInvocationException is unwrapped here; its inner exception is
                // rethrown so callers see the underlying failure rather than the wrapper, while
                // any other exception passes through unchanged.
                throw e.InnerException;
            }
            finally
            {
                // Runs on the success path and on every exception path, so the context set above
                // is released before control leaves the method.
                CallContextAccessor.FreeBPContext();
            }
        }

        internal virtual Task<BusinessEntityResult<BEEInvoiceRegistration>> Modify_RequestAsync(string callerId, BEEInvoiceRegistration target)
        {
            // The returned task faults with the same exception the synchronous method would throw,
            // because the whole call, including the context handling, runs inside the Task.Run
            // delegate.
            return Task.Run(() => Modify_Request(callerId, target)); 
        }

        internal virtual BusinessEntityResult<BEEInvoiceRegistration> Modify_Retry(string callerId, BEEInvoiceRegistration target)
        {
            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);
                // Same set, call and free sequence as Modify_Request, with a fresh component for
                // this call only.
                return new BCEInvoiceRegistration().Modify_Retry(target);
            }
            catch(System.Reflection.TargetInvocationException e)
            {
                throw e.InnerException;
            }
            finally
            {
                CallContextAccessor.FreeBPContext();
            }
        }

        internal virtual Task<BusinessEntityResult<BEEInvoiceRegistration>> Modify_Retry_RequestAsync(string callerId, BEEInvoiceRegistration target)
        {
            // Runs Modify_Retry, not Modify_Request, despite the Retry_Request name.
            return Task.Run(() => Modify_Retry(callerId, target)); 
        }

        internal virtual BusinessEntityResult<BEEInvoiceRegistration> Modify_CompanyInfo(string callerId, BEEInvoiceRegistration target)
        {
            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);
                // Same context handling; only the delegated component method differs.
                return new BCEInvoiceRegistration().Modify_CompanyInfo(target);
            }
            catch(System.Reflection.TargetInvocationException e)
            {
                throw e.InnerException;
            }
            finally
            {
                CallContextAccessor.FreeBPContext();
            }
        }

        internal virtual Task<BusinessEntityResult<BEEInvoiceRegistration>> Modify_CompanyInfo_RequestAsync(string callerId, BEEInvoiceRegistration target)
        {
            return Task.Run(() => Modify_CompanyInfo(callerId, target)); 
        }

        internal virtual BusinessEntityResult<BEEInvoiceRegistration> Modify_DeletionRequest(string callerId, BEEInvoiceRegistration target)
        {
            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);
                // Same context handling; only the delegated component method differs.
                return new BCEInvoiceRegistration().Modify_DeletionRequest(target);
            }
            catch(System.Reflection.TargetInvocationException e)
            {
                throw e.InnerException;
            }
            finally
            {
                CallContextAccessor.FreeBPContext();
            }
        }

        internal virtual Task<BusinessEntityResult<BEEInvoiceRegistration>> Modify_DeletionRequest_RequestAsync(string callerId, BEEInvoiceRegistration target)
        {
            return Task.Run(() => Modify_DeletionRequest(callerId, target)); 
        }

        internal virtual BusinessEntityResult<BEEInvoiceRegistration> Modify_Activation(string callerId, BEEInvoiceRegistration target)
        {
            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);
                // Same context handling; only the delegated component method differs.
                return new BCEInvoiceRegistration().Modify_Activation(target);
            }
            catch(System.Reflection.TargetInvocationException e)
            {
                throw e.InnerException;
            }
            finally
            {
                CallContextAccessor.FreeBPContext();
            }
        }

        internal virtual Task<BusinessEntityResult<BEEInvoiceRegistration>> Modify_Activation_RequestAsync(string callerId, BEEInvoiceRegistration target)
        {
            return Task.Run(() => Modify_Activation(callerId, target)); 
        }

        internal virtual BusinessEntityResult<BEEInvoiceRegistration> Modify_Key(string callerId, BEEInvoiceRegistration target)
        {
            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);
                // Same context handling; only the delegated component method differs.
                return new BCEInvoiceRegistration().Modify_Key(target);
            }
            catch(System.Reflection.TargetInvocationException e)
            {
                throw e.InnerException;
            }
            finally
            {
                CallContextAccessor.FreeBPContext();
            }
        }

        internal virtual Task<BusinessEntityResult<BEEInvoiceRegistration>> Modify_Key_RequestAsync(string callerId, BEEInvoiceRegistration target)
        {
            return Task.Run(() => Modify_Key(callerId, target)); 
        }

        internal virtual BusinessEntityResult<BEEInvoiceRegistration> Modify_UsageInformation(string callerId, BEEInvoiceRegistration target)
        {
            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);
                // Same context handling; only the delegated component method differs.
                return new BCEInvoiceRegistration().Modify_UsageInformation(target);
            }
            catch(System.Reflection.TargetInvocationException e)
            {
                throw e.InnerException;
            }
            finally
            {
                CallContextAccessor.FreeBPContext();
            }
        }

        internal virtual Task<BusinessEntityResult<BEEInvoiceRegistration>> Modify_UsageInformation_RequestAsync(string callerId, BEEInvoiceRegistration target)
        {
            return Task.Run(() => Modify_UsageInformation(callerId, target)); 
        }

        internal virtual BusinessEntityResult<BEEInvoiceRegistration> Modify_Import(string callerId, BEEInvoiceRegistration target)
        {
            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);
                // Same context handling; only the delegated component method differs.
                return new BCEInvoiceRegistration().Modify_Import(target);
            }
            catch(System.Reflection.TargetInvocationException e)
            {
                throw e.InnerException;
            }
            finally
            {
                CallContextAccessor.FreeBPContext();
            }
        }

        internal virtual Task<BusinessEntityResult<BEEInvoiceRegistration>> Modify_Import_RequestAsync(string callerId, BEEInvoiceRegistration target)
        {
            return Task.Run(() => Modify_Import(callerId, target)); 
        }

        internal virtual BusinessEntityResult<BEEInvoiceRegistration> Modify_Count(string callerId, BEEInvoiceRegistration target)
        {
            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);
                // Same context handling; only the delegated component method differs.
                return new BCEInvoiceRegistration().Modify_Count(target);
            }
            catch(System.Reflection.TargetInvocationException e)
            {
                throw e.InnerException;
            }
            finally
            {
                CallContextAccessor.FreeBPContext();
            }
        }

        internal virtual Task<BusinessEntityResult<BEEInvoiceRegistration>> Modify_Count_RequestAsync(string callerId, BEEInvoiceRegistration target)
        {
            return Task.Run(() => Modify_Count(callerId, target)); 
        }

        /// <summary>
        /// Takes no entity and returns BusinessEntityWithLockResult from the component's Get, using
        /// the same context handling as the Modify_* members.
        /// </summary>
        public virtual BusinessEntityWithLockResult<BEEInvoiceRegistration> Get(string callerId)
        {
            try
            {
                CallContextAccessor.SetBPContext(new BPContext(), callerId, false);
                return new BCEInvoiceRegistration().Get();
            }
            catch(System.Reflection.TargetInvocationException e)
            {
                throw e.InnerException;
            }
            finally
            {
                CallContextAccessor.FreeBPContext();
            }
        }

        public virtual Task<BusinessEntityWithLockResult<BEEInvoiceRegistration>> GetAsync(string callerId)
        {
            return Task.Run(() => Get(callerId)); 
        }


    }
}

/*
 * A process-wide product registry that holds the application, every registered product and UI
 * product, and assembly information gathered in the background. CreateInstance builds the single
 * instance and registers the application as its first product. Each RegisterProduct call starts a
 * thread that walks the product assembly's reference graph and adds newly found assemblies to
 * referencedAssemblies_ under SyncRoot, then sets assembliesLoaded_. ApplicationAssemblies blocks
 * on that event, so it returns only after a scan has finished. CreateInstance must run before
 * Instance or RegisterProduct, because the scan thread is bound to the singleton.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Reflection;
using TordeRia.Utilities.Logging;

namespace TordeRia.Utilities.Product
{
    /// <summary>
    /// Collection of all found TordeRia products
    /// </summary>
    public class TordeRiaProductList: DisposableObject
    {
        object syncRoot_ = new object();
        ITordeRiaApplication application_;
        IList<ITordeRiaProduct> products_;
        IList<ITordeRiaUIProduct> uiProducts_;
        IList<TordeRiaAssemblyInfo> referencedAssemblies_;
        ISplashScreen splash_;

        // Loading assemblies on a separate thread, need this event
        ManualResetEvent assembliesLoaded_ = new ManualResetEvent(false);

        internal object SyncRoot
        {
            get { return syncRoot_; }
        }

        static TordeRiaProductList instance_ = null;
        /// <summary>
        /// Singleton, which will be instantiated by the main application
        /// </summary>
        public static TordeRiaProductList Instance
        {
            get 
            {
                if (instance_ == null) throw new InstanceNotCreatedException("TordeRia Product not properly instanciated!");
                return instance_;
            }
        }

        /// <summary>
        /// Returns all referenced assemblies from the TordeRia products
        /// This method might block for some time, if called before all assemblies have
        /// been loaded!!
        /// </summary>
        public IList<TordeRiaAssemblyInfo> ApplicationAssemblies
        {
            get
            {
                // After disposal an empty array is returned rather than the stored list.
                if (IsDisposed) return new TordeRiaAssemblyInfo[0];
                // The event starts unset and is reset at the start of each scan, so this waits
                // until the scan completes. IsDisposed is checked again after the wait because
                // disposal can happen while blocked here.
                assembliesLoaded_.WaitOne();
                lock (SyncRoot)
                {
                    if (IsDisposed) return new TordeRiaAssemblyInfo[0];
                    return referencedAssemblies_;
                }
            }
        }

        public ISplashScreen Splash
        {
            get { return splash_; }
        }

        public IActionsLog Log
        {
            get { return application_.Log; }
        }

        /// <summary>
        /// Returns the master application
        /// </summary>
        public ITordeRiaApplication Application
        {
            get { return application_; }
        }

        /// <summary>
        /// All registered TordeRia products
        /// </summary>
        public IList<ITordeRiaProduct> Products
        {
            get { return products_; }
        }

        /// <summary>
        /// All registered TordeRia user interface products
        /// </summary>
        public IList<ITordeRiaUIProduct> UIProducts
        {
            get { return uiProducts_; }
        }

        TordeRiaProductList(ITordeRiaApplication application)
        {
            application_ = application;
            referencedAssemblies_ = new List<TordeRiaAssemblyInfo>();
            products_ = new List<ITordeRiaProduct>();
            uiProducts_ = new List<ITordeRiaUIProduct>();

            ITordeRiaUIApplication uiApplication = application as ITordeRiaUIApplication;
            // A splash screen is built only when the application is a UI application that supplies
            // a non-null SplashConstructor delegate.
            if (uiApplication == null || uiApplication.SplashConstructor == null) return;
            splash_ = uiApplication.SplashConstructor();
        }

        /// <summary>
        /// Create instance of main program
        /// </summary>
        /// <param name="application"></param>
        public static void CreateInstance(ITordeRiaApplication application)
        {
            // A null application raises ArgumentException. Calling this again replaces the
            // previous instance.
            if (application == null) throw new ArgumentException("TordeRia Product List must be instanciated with a Valleno Application", "application");
            instance_ = new TordeRiaProductList(application);
            // The application must also implement ITordeRiaProduct, otherwise this cast throws
            // InvalidCastException. Registering it here starts the first assembly scan.
            instance_.RegisterProduct((ITordeRiaProduct)application);
        }

        /// <summary>
        /// Allows registration of a product, which is embedded into the core application
        /// </summary>
        /// <remarks>Allows registration assemblies used by active products</remarks>
        /// <param name="product">The product instance that embeds this core application</param>
        public void RegisterProduct( ITordeRiaProduct product )
        {
            RegisterProduct(product, false);
        }

        public void RegisterProduct( ITordeRiaProduct product, bool wait )
        {
            // The scan runs on the singleton's thread while this call continues. With wait false
            // the product may be listed before its assemblies are known.
            Thread fillAssembliesThread = new Thread(new ParameterizedThreadStart(instance_.FillReferencedAssemblies));
            fillAssembliesThread.Start(product);
            if (wait) fillAssembliesThread.Join();

            // This locks products_ rather than SyncRoot, so registration does not block behind a
            // scan that holds SyncRoot.
            lock (products_)
            {
                products_.Add(product);

                // Only registers UI products
                ITordeRiaUIProduct uiProduct = product as ITordeRiaUIProduct;
                if( uiProduct != null ) uiProducts_.Add( uiProduct );

                if (application_.Log != null) application_.Log.Write(4, "Registering product: {0}", product.Name);
                if (splash_ == null || uiProduct == null) return;

                splash_.AddProduct(uiProduct.Icon, uiProduct.Name);
            }
        }

        void FillReferencedAssemblies(object product)
        {
            lock (SyncRoot)
            {
                if (IsDisposed) return;
                // Reset happens inside the lock, so a concurrent scan's Set cannot be lost between
                // two scans.
                assembliesLoaded_.Reset();

                // The dictionary is keyed by full name and seeded with the product's own assembly.
                // It removes duplicates within this scan and stops reference cycles during
                // recursion.
                IDictionary<string, Assembly> assemblies = new Dictionary<string, Assembly>();
                Assembly mainAssembly = product.GetType().Assembly;
                assemblies.Add(mainAssembly.FullName, mainAssembly);
                // FillWithReferencedAssemblies logs and rethrows. Catching the exception here
                // keeps the partial results and guarantees the event is still set, so readers are
                // not left blocked.
                try
                {
                    FillWithReferencedAssemblies(assemblies, mainAssembly);
                }
                catch (Exception)
                {
                    // Already logged; keep the assemblies found so far
                }
                foreach (Assembly assembly in assemblies.Values)
                {
                    // The linear full-name check removes duplicates across scans of different
                    // products. For example, a library that two products share is added only once.
                    if (!ReferencedAssembliesContains(assembly)) referencedAssemblies_.Add(new TordeRiaAssemblyInfo(assembly));
                }
                assembliesLoaded_.Set();
            }
        }

        bool ReferencedAssembliesContains(Assembly assembly)
        {
            foreach (TordeRiaAssemblyInfo assemblyInfo in referencedAssemblies_)
            {
                if (assemblyInfo.Assembly.FullName.Equals(assembly.FullName)) return true;
            }
            return false;
        }

        private void FillWithReferencedAssemblies(IDictionary<string, Assembly> dictionary, Assembly assembly)
        {
            try
            {
                if (assembly == null) return;
                AssemblyName[] referencedAssemblies = assembly.GetReferencedAssemblies();
                if (referencedAssemblies == null) return;

                foreach (AssemblyName assemblyName in referencedAssemblies)
                {
                    if (assemblyName != null && !dictionary.ContainsKey(assemblyName.FullName))
                    {
                        // An assembly already loaded in the AppDomain with the same full name is
                        // reused. Only when none is found is a load attempted.
                        Assembly nextAssembly = GetLoadedAssembly(assemblyName);
                        if (nextAssembly == null)
                        {
                            try
                            {
                                nextAssembly = AppDomain.CurrentDomain.Load(assemblyName);
                            }
                            catch (System.IO.FileNotFoundException)
                            {
                                // If Log is null, nextAssembly stays null and the check below
                                // skips this reference instead.
                                if (Log != null)
                                {
                                    Log.Write(3, "WARNING: could not load assembly: {0}", assemblyName.FullName);
                                    continue;
                                }
                            }
                        }

                        // Global assembly cache assemblies are neither recorded nor walked, which
                        // prunes the scan at framework references.
                        if (nextAssembly != null && !nextAssembly.GlobalAssemblyCache)
                        {
                            dictionary.Add(nextAssembly.FullName, nextAssembly);
                            FillWithReferencedAssemblies(dictionary, nextAssembly);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every recursive frame has this handler, so an exception from a deep frame is
                // written once per nesting level on its way out.
                if (Log != null) Log.Write(2, ex, "Unhandled while filling assemblies");
                throw;
            }
        }
        static Assembly GetLoadedAssembly(AssemblyName assemblyName)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.FullName.Equals(assemblyName.FullName)) return assembly;
            }
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !IsDisposed)
            {
                lock (SyncRoot)
                {
                    // This takes SyncRoot, so disposal waits for a running scan before disposing
                    // the products and closing the event.
                    foreach (IDisposable product in products_) product.Dispose();
                    assembliesLoaded_.Close();
                }
            }
            base.Dispose(disposing);
        }
    }
}

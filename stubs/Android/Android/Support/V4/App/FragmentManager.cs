// Stand-in for Android.Support.V4.App.FragmentManager and FragmentTransaction of the Xamarin support
// library: transactions run on the UI loop after Commit, adding a fragment's view to its container (or
// replacing the fragments there) and bringing it up to its activity's state.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Views;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    public class FragmentManager : Java.Lang.Object
    {
        private readonly FragmentActivity actividad;
        private readonly List<Fragment> agregados = new List<Fragment>();

        internal FragmentManager(FragmentActivity actividad)
        {
            this.actividad = actividad;
        }

        public IList<Fragment> Fragments => agregados.ToArray();

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        #region Running transactions
        internal sealed class Accion
        {
            public bool Agregar;
            public int Contenedor;
            public Fragment Fragmento;
            public string Etiqueta;
        }

        internal void Ejecutar(List<Accion> acciones)
        {
            foreach (var a in acciones)
            {
                if (a.Agregar) Agregar(a.Fragmento, a.Contenedor, a.Etiqueta);
                else Quitar(a.Fragmento);
            }
        }

        /// <summary>The fragments now in a container.</summary>
        internal List<Fragment> En(int contenedor) => agregados.FindAll(f => f.Id == contenedor && contenedor != 0);

        internal void Agregar(Fragment f, int contenedor, string etiqueta)
        {
            f.Activity = actividad;
            f.FragmentManager = this;
            f.Id = contenedor;
            f.Tag = etiqueta;
            agregados.Add(f);
            f.OnAttach(actividad);
            f.OnCreate(null);
            if (f is DialogFragment d)
            {
                d.CrearDialogo();
            }
            else
            {
                ViewGroup padre = contenedor != 0 ? actividad.FindViewById(contenedor) as ViewGroup : null;
                if (contenedor != 0 && padre == null)
                    throw new InvalidOperationException("No view found for id 0x" + contenedor.ToString("x") + " for fragment " + f.GetType().Name);
                View v = f.OnCreateView(actividad.LayoutInflater, padre, null);
                f.View = v;
                if (v != null)
                {
                    padre?.AddView(v);
                    f.OnViewCreated(v, null);
                }
            }
            f.OnActivityCreated(null);
            if (actividad.Started) Iniciar(f);
            if (actividad.Resumed) Reanudar(f);
        }

        internal void Quitar(Fragment f)
        {
            if (!agregados.Remove(f)) return;
            if (f.Reanudado) Pausar(f);
            if (actividad.Started) f.OnStop();
            if (f.View != null)
            {
                f.OnDestroyView();
                (f.View.Parent as ViewGroup)?.RemoveView(f.View);
                f.View = null;
            }
            f.OnDestroy();
            f.OnDetach();
            f.Activity = null;
        }

        private static void Iniciar(Fragment f)
        {
            f.OnStart();
            (f as DialogFragment)?.MostrarDialogo();
        }

        private static void Reanudar(Fragment f)
        {
            f.Reanudado = true;
            f.OnResume();
        }

        private static void Pausar(Fragment f)
        {
            f.Reanudado = false;
            f.OnPause();
        }
        #endregion

        #region Following the activity
        internal void Despachar(string etapa)
        {
            foreach (var f in agregados.ToArray())
                switch (etapa)
                {
                    case "start": Iniciar(f); break;
                    case "resume": Reanudar(f); break;
                    case "pause": if (f.Reanudado) Pausar(f); break;
                    case "stop": f.OnStop(); break;
                    case "destroy": Quitar(f); break;
                }
        }
        #endregion
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        private readonly FragmentManager manager;
        private readonly List<FragmentManager.Accion> acciones = new List<FragmentManager.Accion>();
        private bool hecha;

        internal FragmentTransaction(FragmentManager manager)
        {
            this.manager = manager;
        }

        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Add(containerViewId, fragment, null);

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
        {
            acciones.Add(new FragmentManager.Accion { Agregar = true, Contenedor = containerViewId, Fragmento = fragment, Etiqueta = tag });
            return this;
        }

        public FragmentTransaction Add(Fragment fragment, string tag) => Add(0, fragment, tag);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Replace(containerViewId, fragment, null);

        /// <summary>Removes the fragments in the container when the transaction runs, then adds this one.</summary>
        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
        {
            acciones.Add(new FragmentManager.Accion { Agregar = false, Contenedor = containerViewId, Fragmento = null });
            return Add(containerViewId, fragment, tag);
        }

        public FragmentTransaction Remove(Fragment fragment)
        {
            acciones.Add(new FragmentManager.Accion { Agregar = false, Contenedor = fragment.Id, Fragmento = fragment, Etiqueta = fragment.Tag });
            return this;
        }

        public int Commit()
        {
            if (hecha) throw new InvalidOperationException("commit already called");
            hecha = true;
            AndroidHost.Post(Ejecutar);
            return 0;
        }

        private void Ejecutar()
        {
            // A Replace's removal names the fragments that are in the container when it runs.
            var reales = new List<FragmentManager.Accion>();
            foreach (var a in acciones)
            {
                if (!a.Agregar && a.Fragmento == null)
                {
                    foreach (var f in manager.En(a.Contenedor))
                        reales.Add(new FragmentManager.Accion { Agregar = false, Contenedor = a.Contenedor, Fragmento = f, Etiqueta = f.Tag });
                }
                else reales.Add(a);
            }
            manager.Ejecutar(reales);
        }
    }
}

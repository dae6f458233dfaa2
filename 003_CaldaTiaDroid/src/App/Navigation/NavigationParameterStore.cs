using Android.Content;
using Newtonsoft.Json;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Interfaces;

namespace CaldaTia.Droid.Infrastructure
{
    /// <summary>
    /// The navigation parameters of a screen, carried in its intent's extras (or in the result
    /// intent handed back to the screen that asked for a result): each parameter as JSON under its
    /// Key, so one intent can carry several parameters of different types. Get returns null when
    /// the intent carries no parameter of that type.
    /// </summary>
    public class NavigationParameterStore : INavigationParameterStore
    {
        public NavigationParameterStore(Intent intent)
        {
            Intent = intent ?? new Intent();
        }

        public NavigationParameterStore() : this(new Intent())
        {
        }

        /// <summary>The intent the parameters are read from and written to.</summary>
        public Intent Intent { get; }

        public void Set<T>(T p) where T : INavigationParameter
        {
            Put(p);
        }

        /// <summary>Set for a parameter known only at run time (INavigationService passes objects).</summary>
        public void Put(INavigationParameter p)
        {
            if (p != null)
            {
                Intent.PutExtra(p.Key, JsonConvert.SerializeObject(p));
            }
        }

        public T Get<T>() where T : INavigationParameter, new()
        {
            // The key is an instance property, so a blank parameter tells which extra holds it.
            var json = Intent.GetStringExtra(new T().Key);
            return string.IsNullOrEmpty(json) ? default : JsonConvert.DeserializeObject<T>(json);
        }
    }
}

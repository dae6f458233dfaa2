using System;
using CaldaTia.Core.Interfaces;

namespace CaldaTia.Core.Environment
{
    //Navigate to a new page, with some parameters
    //store those parameters in a storage class for that page to access
    public interface INavigationParameterStore
    {
        //Set parameters of a certain type.
        //Type should be a navigation parameter (with a payload type of string or any interface/class type) 
        public void Set<T>(T p) where T : INavigationParameter;
        //Retrieve parameters of a certain type
        //Type should be a navigation parameter (with a payload type of string or any interface/class type)
        public T Get<T>() where T : INavigationParameter, new() ;
    }
}

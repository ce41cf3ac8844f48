using System;
using System.Collections.Generic;

using DortaTro.XtFramework;

namespace TALTANOR.Host.Test
{
	/// <summary>
	/// Mock implementation of IXtSwitchingRestrictor.
	/// </summary>
	public class MockSwitchingRestrictor : IXtSwitchingRestrictor
	{
        /// <summary>
        /// Keyed by source type, so each source can block only one target type; a second
        /// restriction for the same source replaces nothing.
        /// </summary>
        private IDictionary<Type, Type> m_restrictions;
        
        /// <summary>
        /// Protected so subclasses can change it; by default the application is always allowed to
        /// close.
        /// </summary>
        protected bool m_canClose = true;

        internal MockSwitchingRestrictor()
        {
            // Solution stores source type + targetType where
            // source type is the source of a change, target type is the module 
            // that the system will attempt to activate.
            m_restrictions = new Dictionary<Type, Type>();
        }

        protected void AddRestriction(IXtModule sourceModule, IXtModule targetModule)
        {
            // Restrictions match on runtime type, so they apply to every instance of that module
            // class.
            AddRestriction(sourceModule.GetType(), targetModule.GetType());
        }

        protected void AddRestriction(Type sourceType, Type targetType)
        {
            // Dictionary.Add throws if the source type already has a restriction.
            m_restrictions.Add(sourceType, targetType);
        }

        /// <summary>
        /// Determine whether or not a module is allowed to be made active
        /// </summary>
        /// <param name="sourceModule"></param>
        /// <param name="targetModule"></param>
        /// <returns></returns>
        public virtual bool CanAllowActivation(IXtModule sourceModule, IXtModule targetModule)
        {
            // If the restriction list contains the source type and
            // the target type is the same as the one specified in the
            // dictionary, return false
            if (m_restrictions.ContainsKey(sourceModule.GetType()))
                if (m_restrictions[sourceModule.GetType()] == targetModule.GetType())
                    return false;

            // Sources with no restriction are always allowed to switch.
            return true;
        }

        /// <summary>
        /// Determine whether or not the application can close
        /// </summary>
        public virtual bool CanClose
        {
            get { return m_canClose; }
        }
    }
}

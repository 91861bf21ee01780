/*
 * Concrete editor form for TCApplication objects: each of its three constructors passes straight
 * to the matching BaseEditorFormGeneric constructor, taking nothing, an existing TCApplication, or
 * an Int32 id.
 */
using System;
using System.Windows.Forms;
using Lanrinix.InfoPower.Hibernate.Frameworks;
using NHibernate;
using Lanrinix.InfoPower.Hibernate.Objects;

namespace Lanrinix.InfoPower.TechnologicalConnection.Forms
{
    public class TCApplicationFormProxy : BaseEditorFormGeneric<TCApplication>
    {
        public TCApplicationFormProxy() : base()
        {
        }

        public TCApplicationFormProxy(TCApplication app) : base(app)
        {
        }

        public TCApplicationFormProxy(Int32 id) : base(id)
        {
        }
    }
}

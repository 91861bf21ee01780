/*
 * Wraps the generic base editor form, bound to Spec, in a concrete non-generic class whose three
 * constructors each pass straight to the matching base constructor.
 */
namespace Lanrinix.InfoPower.TechnologicalConnection.Forms
{
	public class TCSpecFormProxy : Lanrinix.InfoPower.Hibernate.Frameworks.BaseEditorFormGeneric<Lanrinix.InfoPower.Hibernate.Objects.Spec>
	{
		public TCSpecFormProxy() : base() { }
		
		public TCSpecFormProxy(int id) : base(id) { }

		public TCSpecFormProxy(Lanrinix.InfoPower.Hibernate.Objects.Spec spec) : base(spec) { }
	}
}

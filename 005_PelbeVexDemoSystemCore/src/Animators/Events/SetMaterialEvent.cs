/*
 * Sets the material of a scene entity, or of one named subentity, when the event fires. The nested
 * factory builds instances with their three parameters and fills them from XML or with repository
 * dummy elements. It also serializes them back. linkElementParameters binds the entity and
 * material parameters to elements in the repository, and AnimateFrame reads those bound elements
 * and casts them to EntityElement and MaterialElement.
 */
using PelbeVex.DemoSystem.Core.Parameters.Types;
using OgreDotNet;
using System.ComponentModel;
using PelbeVex.DemoSystem.Core.Repositories;
using PelbeVex.DemoSystem.Core.Elements.Scene;
using PelbeVex.DemoSystem.Core.Elements.Resources;
using System.Xml;

namespace PelbeVex.DemoSystem.Core.Animators.Events {
	class SetMaterialEvent:Event {
#region parameters exposed to properties

		[Browsable(true), TypeConverter("PelbeVex.DemoSystem.Core.Parameters.ElementParameterConverter")]
		ElementParameter entityElement;
		[Browsable(true), TypeConverter("PelbeVex.DemoSystem.Core.Parameters.ElementParameterConverter")]
		ElementParameter materialElement;
		[Browsable(true), TypeConverter("PelbeVex.DemoSystem.Core.Parameters.StringParameterConverter")]
		StringParameter subMesh;

		public ElementParameter EntityElement {
			get { return entityElement; }
			set { entityElement = value; }
		}

		public ElementParameter MaterialElement {
			get { return materialElement; }
			set { materialElement = value; }
		}

		public StringParameter SubMesh {
			get { return subMesh; }
			set { subMesh = value; }
		}


#endregion

		protected override void AnimateFrame(float sequenceTime, float frameTime, Root ogreRoot, SceneManager ogreSceneMgr) {
			MaterialElement material = (MaterialElement)materialElement.Element;
			EntityElement entElement = (EntityElement)entityElement.Element;

			// With no submesh given, or an empty one, the material goes on the whole entity; only
			// a non-empty name selects a single subentity.
			if (!subMesh.IsPresent) {
				entElement.OgreEntity.SetMaterialName((string)material.MaterialName.Get());
				return;
			}

			if ((string)subMesh.Get() == "") {
				entElement.OgreEntity.SetMaterialName((string)material.MaterialName.Get());
				return;
			}

			SubEntity entHandler = entElement.OgreEntity.GetSubEntity((string)subMesh.Get());
			entHandler.setMaterialName((string)material.MaterialName.Get());
		}


		protected override void linkElementParameters(ElementsRepository elementsRepository, SequencesRepository sequenceRepository) {
			entityElement.LinkToElement(elementsRepository);
			materialElement.LinkToElement(elementsRepository);
		}

		public class SetMaterialEventFactory : EventFactory {
			protected override Event createEventAnimator(XmlNode xmlData) {
				// CreateInstance already builds all three parameters, so parsing fills them in
				// place.
				SetMaterialEvent newAnim = (SetMaterialEvent)CreateInstance();

				newAnim.entityElement.Parse(xmlData);
				newAnim.materialElement.Parse(xmlData);
				newAnim.subMesh.Parse(xmlData);

				return newAnim;
			}

			protected override string SerializeEvent(Event evn) {
				SetMaterialEvent ani = (SetMaterialEvent)evn;

				// Parts are joined in the order entity, material, submesh, the same order in which
				// createEventAnimator parses them.
				return ani.entityElement.Serialize() + ani.materialElement.Serialize() + ani.subMesh.Serialize();
			}

			public override Event CreateNewEvent(ElementsRepository elementsRepository) {
				SetMaterialEvent newAnim = (SetMaterialEvent)CreateInstance();

				// New events start out pointing at dummy elements, so the entity and material
				// parameters are set before the user picks real ones.
				newAnim.materialElement.Element = elementsRepository.GetDummyElement("material");
				newAnim.entityElement.Element = elementsRepository.GetDummyElement("entity");

				return newAnim;
			}

			public override string GetAnimatorTagName() {
				return "setmaterial";
			}

			public override Animator CreateInstance() {
				SetMaterialEvent newAnim = new SetMaterialEvent();

				newAnim.entityElement = new ElementParameter("entity", true);
				newAnim.materialElement = new ElementParameter("material", true);
				// The submesh is the only parameter built with false, and AnimateFrame checks
				// IsPresent on it before using it.
				newAnim.subMesh = new StringParameter("submesh", false);

				return newAnim;
			}
		}
	}
}

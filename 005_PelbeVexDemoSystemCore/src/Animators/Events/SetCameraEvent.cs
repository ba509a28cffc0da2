/*
 * Plays an event that points a viewport at a camera: AnimateFrame sets the viewport element's Ogre
 * viewport to render through the camera element's Ogre camera. The nested factory builds the event
 * either from XML, parsing the required "camera" and "viewport" element parameters, or as a new
 * event that holds dummy elements fetched from the elements repository. linkElementParameters
 * resolves both parameters through the repository, and AnimateFrame then casts whatever element
 * each parameter holds. Serialization writes the camera parameter followed by the viewport
 * parameter.
 */
using System;
using System.Xml;
using System.ComponentModel;
using OgreDotNet;

using PelbeVex.DemoSystem.Core.Elements;
using PelbeVex.DemoSystem.Core.Elements.Demo;
using PelbeVex.DemoSystem.Core.Elements.Scene;
using PelbeVex.DemoSystem.Core.Parameters.Types;
using PelbeVex.DemoSystem.Core.Repositories;

namespace PelbeVex.DemoSystem.Core.Animators.Events
{
    // an event to set a certain camera, at the begining of the given time instance
	internal class SetCameraEvent : Event
	{
        /// <summary>
        /// Viewport whose camera is replaced; AnimateFrame casts its element to ViewportElement, so
        /// any other element type fails with an InvalidCastException.
        /// </summary>
        [Browsable(true)]
        [TypeConverter("PelbeVex.DemoSystem.Core.Parameters.ElementParameterConverter")]
	    private ElementParameter viewportElement;

	    /// <summary>
	    /// Source of the camera; its element must be a CameraElement for the cast in AnimateFrame
	    /// to succeed.
	    /// </summary>
	    [Browsable(true)]
        [TypeConverter("PelbeVex.DemoSystem.Core.Parameters.ElementParameterConverter")]
	    private ElementParameter cameraElement;

	    public ElementParameter ViewportElement
	    {
	        get { return viewportElement; }
            set { viewportElement = value; }
	    }

	    public ElementParameter CameraElement
	    {
	        get { return cameraElement; }
            set { cameraElement = value; }
	    }


        /// <summary>
        /// Only the viewport's camera reference changes; the camera element itself is left as it
        /// is, and running this again gives the same result.
        /// </summary>
        protected override void AnimateFrame(float sequenceTime, float frameTime, Root ogreRoot, SceneManager ogreSceneMgr)
		{
			ViewportElement viewport = (ViewportElement)viewportElement.Element;
			CameraElement camera = (CameraElement)cameraElement.Element;

            viewport.OgreViewport.Camera = camera.OgreCamera;
		}


		/// <summary>
		/// Only element references need resolving here; the sequence repository is not used.
		/// </summary>
		protected override void linkElementParameters(ElementsRepository elementsRepository,
                                                      SequencesRepository sequenceRepository)
		{
            viewportElement.LinkToElement(elementsRepository);
            cameraElement.LinkToElement(elementsRepository);
		}


        public class SetCameraEventFactory : Event.EventFactory
        {

            /// <summary>
            /// The parameters are created here and not in CreateInstance, so an instance from
            /// CreateInstance alone holds null parameters until this method or CreateNewEvent fills
            /// them.
            /// </summary>
            protected override Event createEventAnimator(XmlNode xmlData)
			{
				SetCameraEvent animator = (SetCameraEvent) CreateInstance();
				animator.cameraElement = new ElementParameter("camera", true);
				animator.viewportElement = new ElementParameter("viewport", true);
				animator.cameraElement.Parse(xmlData);
				animator.viewportElement.Parse(xmlData);
				return animator;
			}


			protected override String SerializeEvent(Event evn)
			{
				SetCameraEvent eventAnim = (SetCameraEvent)evn;
                return eventAnim.cameraElement.Serialize() + eventAnim.viewportElement.Serialize();
			}

			/// <summary>
			/// Unlike the XML path, this looks up dummy elements by the string keys "camera" and
			/// "viewport" so a new event has something to point at.
			/// </summary>
			public override Event CreateNewEvent(ElementsRepository elementsRepository)
			{
                SetCameraEvent animator = (SetCameraEvent) CreateInstance();
                animator.cameraElement = new ElementParameter("camera", true);
                animator.viewportElement = new ElementParameter("viewport", true);
				animator.cameraElement.Element = elementsRepository.GetDummyElement("camera");
                animator.viewportElement.Element = elementsRepository.GetDummyElement("viewport");
                return animator;
			}
	
			public override String GetAnimatorTagName()
			{
				// Tag name that ties this factory to its XML element.
				return "setcamera";
			}
	
			public override Animator CreateInstance()
			{
				return new SetCameraEvent();
			}
         }



	}
}

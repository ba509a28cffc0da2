using System.Xml;
using System.Collections.Generic;
using PelbeVex.DemoSystem.Serialization;
using PelbeVex.DemoSystem.Core.Animators;
using PelbeVex.DemoSystem.Core.Repositories;

namespace PelbeVex.DemoSystem.Core.Controllers
{
    /// <summary>
    /// Holds one timed sequence: its id, the time-provider element, a play offset and the list of
    /// animator controllers. It can be built from XML or empty for the editor, and it serializes
    /// back to XML.
    /// </summary>
    public class SequenceController
    {

        private string sequenceId = "";
        private string timeProviderElement = "";
        private List<AnimatorController> animatorControllers;
        private ElementsRepository elementsRepository;
        private float playOffSetMinutes;
        private float playOffSetSeconds;

        /// <summary>
        /// oldName is the id before the change. By the time the handler runs, sequence.Id already
        /// holds the new name.
        /// </summary>
        public delegate void SequenceNameChange(SequenceController sequence, string oldName);

        /// <summary>
        /// The repository subscribes to this so it can re-key its dictionary. Without a subscriber,
        /// a rename leaves the repository entry under the old id.
        /// </summary>
        public event SequenceNameChange ChangeName;


        public string Id
        {
            get { return sequenceId; }
        }


        /// <summary>
        /// This is the live list, not a copy. Adding or removing through it skips the Dispose call
        /// that RemoveAnimator makes.
        /// </summary>
        public List<AnimatorController> AnimatorControllers
        {
            get { return animatorControllers; }
        }


        public float PlayOffSetMinutes
        {
            get { return playOffSetMinutes; }
            set { playOffSetMinutes = value; }
        }


        public float PlayOffSetSeconds
        {
            get { return playOffSetSeconds; }
            set { playOffSetSeconds = value; }
        }


        
        /// <summary>
        /// The id is read before any check. An element without an "id" attribute fails here, before
        /// either custom exception can be thrown.
        /// </summary>
        public SequenceController(XmlNode xmlData, ElementsRepository elementsRepository)
        {
            this.animatorControllers = new List<AnimatorController>();
            this.elementsRepository = elementsRepository;


            sequenceId = xmlData.Attributes["id"].Value;

            XmlNode xmlSeqData = xmlData.SelectSingleNode("child::sequencedata");

            // Both child nodes are checked before parsing starts, so a missing section throws
            // before any field besides the id is set.
            if (xmlSeqData == null)
            {
                throw new NoSequenceDataSpecifiedException(xmlData.OuterXml);
            }

            XmlNode xmlAnimators = xmlData.SelectSingleNode("child::animatorcontrollers");

            if (xmlAnimators == null)
            {
                throw new NoAnimControllersSpecifiedException(xmlData.OuterXml);
            }

            // Cargo la información del tiempo
            this.ParseSequenceData(xmlSeqData);

            // Cargo los controladores de animadores
            this.ParseAnimControllers(xmlAnimators);

        }


        /// <summary>
        /// Construye un sequencecontroller vacío
        /// </summary>
        /// <param name="seqName">Nombre de la secuencia</param>
        /// <param name="elementsRepository">Repositorio de elementos</param>
        public SequenceController(string seqName, ElementsRepository elementsRepository)
        {
            // The list is created in both constructors, so AnimatorControllers is never null.
            this.animatorControllers = new List<AnimatorController>();
            this.elementsRepository = elementsRepository;
            this.sequenceId=seqName;

            // An empty sequence takes the repository's dummy "timeprovider" element as its clock.
            // Its offsets start at 0 min 0 s.
            timeProviderElement = elementsRepository.GetDummyElement("timeprovider").Id;
            this.playOffSetMinutes = 0;
            this.playOffSetSeconds = 0;


        }




        /// <summary>
        /// Genera los contenedores de animadores a partir del xml.
        /// </summary>
        /// <param name="xmlAnimData">Xml con el estado completo de los
        /// animadores.</param>
        private void ParseAnimControllers(XmlNode xmlAnimData)
        {
            // A controller is created and appended for each <animatorcontroller> child, in
            // document order. If there are none, the list stays empty.
            AnimatorController.AnimatorControllerFactory AnimatorControllerFactory =
                new AnimatorController.AnimatorControllerFactory();

            XmlNodeList xmlControllers =
                xmlAnimData.SelectNodes("child::animatorcontroller");

            foreach (XmlNode xmlController in xmlControllers)
            {
                string type = xmlController.Attributes["type"].Value;

                AnimatorController animatorController =
                    AnimatorControllerFactory.CreateAnimatorController(xmlController);

                this.animatorControllers.Add(animatorController);
            }
        }


        /// <summary>
        /// Genera los datos internos de la secuencia en este objeto a partir
        /// del xml que la describe.
        /// </summary>
        /// <param name="xmlSeqData">Xml que describe la secuencia.</param>
        private void ParseSequenceData(XmlNode xmlSeqData)
        {
            // The offsets are kept as given and are not normalized. For example, offsetmins 1 and
            // offsetsecs 90 are stored as they are.
            timeProviderElement = XmlUtils.GetParameter("timeprovider", xmlSeqData);
            playOffSetMinutes = XmlUtils.floatParse(XmlUtils.GetParameter("offsetmins", xmlSeqData));
            playOffSetSeconds = XmlUtils.floatParse(XmlUtils.GetParameter("offsetsecs", xmlSeqData));
        }


        /// <summary>
        /// Conecta los animadores con los elementos correspondientes y con las posiciones.
        /// </summary>
        /// <param name="elementsRepository">Repositorio de elementos.</param>
        /// <param name="sequencesRepository">Repositorio de posiciones.</param>
        public void LinkAnimControllers(ElementsRepository elementsRepository, SequencesRepository sequencesRepository)
        {
            // The controllers must already be parsed before this runs. The repository passes null
            // for sequencesRepository.
            foreach (AnimatorController AnimatorController in animatorControllers)
            {
                AnimatorController.Animator.LinkElements(elementsRepository, sequencesRepository);
            }
        }


        /// <summary>
        /// Serializa el objeto a XML
        /// </summary>
        /// <returns>XML serializado en forma de string.</returns>
        public string Serialize()
        {
            // The element names must match what the XML constructor reads back ("sequencedata",
            // "animatorcontrollers"), or a saved file will no longer load.
            string serializedController = "<sequencecontroller id=\"{0}\">" +
                                              "<sequencedata>{1}</sequencedata>" +
                                              "<animatorcontrollers>{2}</animatorcontrollers>" +
                                          "</sequencecontroller>";

            return string.Format(serializedController,
                                 this.Id,
                                 SerializeSequenceData(),
                                 SerializeAnimatorControllers());
        }


        /// <summary>
        /// Serializa solo los animadores del sequencecontroller en un tag type=sequence
        /// </summary>
        /// <returns></returns>
        public string SerializeSequence()
        {
            // This is the playback form: <animators> instead of <animatorcontrollers>, and the
            // time data sits directly under <sequence> with no <sequencedata> wrapper.
            string serializedController = "<sequence id=\"{0}\">{1}<animators>{2}</animators></sequence>";

            return string.Format(serializedController,
                                 this.Id,
                                 SerializeSequenceData(),
                                 SerializeAnimators());
        }


        private string SerializeSequenceData()
        {
            // The values are inserted without XML escaping, so the time-provider id must not
            // contain markup characters.
            string serializedData = "<timeprovider>{0}</timeprovider>" +
                                    "<offsetmins>{1}</offsetmins>" +
                                    "<offsetsecs>{2}</offsetsecs>";

            return string.Format(serializedData,
                                 timeProviderElement,
                                 XmlUtils.floatSerialize(playOffSetMinutes),
                                 XmlUtils.floatSerialize(playOffSetSeconds));
        }


        private string SerializeAnimatorControllers()
        {
            string controllers = "";

            // Output order follows list order, which is also the order in which a reload rebuilds
            // the controllers.
            foreach (AnimatorController animatorController in animatorControllers)
            {
                controllers += animatorController.Serialize();
            }

            return controllers;
        }


        private object SerializeAnimators()
        {
            string controllers = "";

            foreach (AnimatorController animatorController in animatorControllers)
            {
                controllers += animatorController.SerializeAnimator();
            }

            return controllers;
        }


        /// <summary>
        /// Crea un nuevo AnimatorController de diferentes tipos desde la fábrica y lo agrega a la lista (usar solo en el editor).
        /// </summary>
        /// <param name="animatorName">Nombre del animador.</param>
        /// <returns></returns>
        public AnimatorController CreateNewAnimatorController(string animatorName)
        {
            AnimatorController.AnimatorControllerFactory AnimatorControllerFactory =
                new AnimatorController.AnimatorControllerFactory();

            AnimatorController animatorController =
                AnimatorControllerFactory.CreateNewAnimatorController(animatorName, elementsRepository);

            
            animatorControllers.Add(animatorController);

            return animatorController;
        }


        /// <summary>
        /// Elimina un AnimatorController de la lista de controladores de la secuencia (usar solo en el editor).
        /// </summary>
        /// <param name="animatorController"></param>
        public void RemoveAnimator(AnimatorController animatorController)
        {
            // The controller is disposed even if it was not in this list.
            animatorControllers.Remove(animatorController);
            animatorController.Dispose();
        }

        /// <summary>
        /// Cambia el nombre de la secuencia
        /// </summary>
        /// <param name="newName">Nuevo nombre de la secuencia</param>
        public void RenameSequence(string newName)
        {
            // The id changes before the event fires, so handlers see the new Id and receive the
            // old one as an argument. A name a handler refuses (one in use) leaves the old id.
            string oldId = this.Id;
            this.sequenceId=newName;
            
            if (ChangeName != null){
            	try
            	{
            		ChangeName(this, oldId);
            	}
            	catch
            	{
            		this.sequenceId = oldId;
            		throw;
            	}
            }        	
        }
        
        /// <summary>
        /// Devuelve el largo máximo de todos los intervalos de los animators
        /// </summary>
        /// <returns></returns>
        public float MeasureLength()
        {
        	// Returns the latest end among animators: EndTime for an Interval, Time for an Event,
        	// and 0 if there are none. Example: intervals ending at 4 and 7 plus an event at 9
        	// give 9.
        	float length = 0;
        	
        	foreach (AnimatorController ac in this.animatorControllers)
        	{
        		if (typeof(Interval).IsInstanceOfType(ac.Animator))
        		{
        			Interval ivl = (Interval)ac.Animator;
        			
        			if (length < ivl.EndTime)        					
        			{
        				length = ivl.EndTime;
        			}
        				
        		}	
        		
        		// This is a separate check, not an else, so an animator that is both an Interval
        		// and an Event counts under both.
        		if (typeof(Event).IsInstanceOfType(ac.Animator))
        		{
        			Event evt = (Event)ac.Animator;
        			
        			if (length < evt.Time)
        			{
        				length = evt.Time;
        			}
        		}
        	}
        	
        	return length;
        }
    }
}

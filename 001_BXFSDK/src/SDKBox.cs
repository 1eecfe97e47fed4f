/*
 * Holds the parsed configuration and a list of cubes, each configured from its own node when
 * added. Activate wires agents to transports and validators through events, then starts every cube
 * in the order added. Terminate stops them in that same order. Exceptions raised through the
 * shared SDKExceptionHandler are relayed to this box's OnException.
 */
using System.Collections.Generic;

using System.Xml;

namespace BXFSDK
{
    public class SDKBox
    {
        public event cbException OnException;

        private XmlDocument xmlCfg;
        private List<IBoxableCube> cubes;

        /// <summary>
        /// cfg is read as a file path if that file exists, and as XML text otherwise. If loading
        /// fails, the error goes to SDKExceptionHandler, xmlCfg stays null and AddCube ignores
        /// every cube. A null XmlResolver keeps external resources from being fetched.
        /// </summary>
        public SDKBox(string cfg)
        {
            try
            {
                xmlCfg = new XmlDocument();
                xmlCfg.XmlResolver = null;
                if (System.IO.File.Exists(cfg))
                {
                    xmlCfg.Load(cfg);
                }
                else
                {
                    xmlCfg.LoadXml(cfg);
                }
            }
            catch (System.Exception e)
            {
                xmlCfg = null;
                SDKExceptionHandler.Instance.NewException("SDKBox Config Error", e);
            }

            cubes = new List<IBoxableCube>();

            // Every box subscribes to the one shared handler, so each box receives all exceptions
            // raised through it.
            SDKExceptionHandler.Instance.OnException += new cbException(callbackException);
        }

        private void callbackException(SDKException e)
        {
            if (OnException != null)
                OnException(e);
        }

        public void AddCube(IBoxableCube cube, string cubeId)
        {
            // Without configuration the cube is neither configured nor kept. An exception from
            // LoadCfg propagates, and the cube is not added.
            if (xmlCfg == null) { return; }

            cube.LoadCfg(xmlCfg, cubeId);
            cubes.Add(cube);
        }

        public void Activate()
        {
            // Linking runs on each call, so calling Activate twice adds every handler twice.
            _linkCubes();

            foreach (IBoxableCube cube in cubes)
            {
                cube.Run();
            }
        }

        public void Terminate()
        {
            foreach (IBoxableCube cube in cubes)
            {
                cube.Terminate();
            }
        }
        private void _linkCubes()
        {
            for (int i = 0; i < cubes.Count; i++)
            {
                IBoxableCube cube1 = cubes[i];
                // Because j starts at i, a cube links only to itself and to cubes added after it,
                // so an agent must be added before its transport and validator. Each such agent
                // takes incoming messages and responses from every later transport and posts its
                // ready messages to it.
                for (int j = i; j < cubes.Count; j++)
                {
                    IBoxableCube cube2 = cubes[j];
                    if (cube1 is BaseAgent)
                    {
                        if (cube2 is TransportAdapter)
                        {
                            (cube2 as TransportAdapter).OnMessageReceived += (cube1 as BaseAgent).ProcessBxfXmlMessage;
                            (cube2 as TransportAdapter).OnResponse += (cube1 as BaseAgent).ProcessResponse;
                            (cube1 as BaseAgent).OnBxfXmlMessageReady += (cube2 as TransportAdapter).Post;
                        }
                        if (cube2 is BXFValidator)
                        {
                            (cube1 as BaseAgent).OnBxfXmlValidate += (cube2 as BXFValidator).Validate;
                        }
                    }
                }
            }
        }

    }
}

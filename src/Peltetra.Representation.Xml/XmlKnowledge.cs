/*
 * Pairs a domain with a problem and hands each back typed as its interface; the constructor stores
 * both as given, without null checks, and the getters return those same objects every time.
 */
using System;

namespace Peltetra.Representation.Xml
{
    [CLSCompliant(true)]
    [Serializable()]
    public sealed class XmlKnowledge : IKnowledge<string, string, string, string, string, string, string>
    {
        #region Fields

        private readonly XmlDomain _domain;
        private readonly XmlProblem _problem;

        #endregion

        #region Constructors

        internal XmlKnowledge(XmlDomain domain, XmlProblem problem)
        {
            _domain = domain;
            _problem = problem;
        }

        #endregion

        public IDomain<string, string, string, string, string, string, string> GetDomain()
        {
            return _domain;
        }

        public IProblem<string, string, string, string, string, string, string> GetProblem()
        {
            return _problem;
        }
    }
}

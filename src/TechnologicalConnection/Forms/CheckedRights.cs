/*
 * Holds an id with two independently sized flag arrays, saves and show.
 */
using System;
using System.Windows.Forms;
using Lanrinix.Controls;
using Lanrinix.InfoPower.Hibernate;
using NHibernate.Criterion;
using NHibernate;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.Hibernate.Interfaces;

namespace Lanrinix.InfoPower.TechnologicalConnection.Forms
{
#pragma warning disable
    struct CheckedRights
    {
        public string id;
        public bool[] saves;
        public bool[] show;

        /// <summary>
        /// n1 sizes saves and n2 sizes show; every flag starts false and id starts empty.
        /// </summary>
        public CheckedRights(int n1, int n2)
        {
            saves = new bool[n1];
            show = new bool[n2];
            id = String.Empty;
        }
    }
}
#pragma warning restore

/*
 * Checks the rut validator and the region and commune lookups of AuxiliarBLL.
 */
using BLL;
using Xunit;

namespace Tests
{
    public class AuxiliarTests : BaseDatos
    {
        [Fact]
        public void VerificarRut()
        {
            AuxiliarBLL aux = new AuxiliarBLL();
            // 12-4 passes with or without the dash and with a leading space, and K passes in
            // either case, while 12-5 fails.
            Assert.True(aux.verificarRut("12-4"));
            Assert.True(aux.verificarRut("124"));
            Assert.True(aux.verificarRut(" 12-4"));
            Assert.True(aux.verificarRut("6-K"));
            Assert.True(aux.verificarRut("6-k"));
            Assert.False(aux.verificarRut("12-5"));
        }

        [Fact]
        public void RegionesYComunas()
        {
            AuxiliarBLL aux = new AuxiliarBLL();
            // Region 13 must hold 52 communes, with Santiago among them.
            Assert.Contains("Santiago", aux.cargarComunas(13));
            Assert.Equal(52, aux.cargarComunas(13).Count);
            Assert.Equal(13, aux.obtenerRegion("Santiago"));
            Assert.Equal(16, aux.obtenerRegion("Chillán"));
            Assert.Equal(11, aux.obtenerRegion("O'Higgins"));
        }
    }
}

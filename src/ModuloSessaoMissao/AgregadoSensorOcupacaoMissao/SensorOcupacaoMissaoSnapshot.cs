/*
 * Pairs a loaded mission occupation sensor entity with the version stored in its row and marks it
 * OptimisticallyLocked. The adapter builds one for each row it reads. The repository accepts only
 * this type for updates and deletes, so holding one shows that the entity came from the database.
 */
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSensorOcupacaoMissao;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoSensorOcupacaoMissao
{
    internal sealed class SensorOcupacaoMissaoSnapshot : SensorOcupacaoMissao, OptimisticallyLocked
    {
        public SensorOcupacaoMissaoSnapshot(
            IdentidadeSensorOcupacaoMissao identidade,
            Position2D pontoGeografico,
            Hectare? areaCoberta,
            Kilometre? distanciaPercorrida,
            double? mediaValor,
            double? desvioPadraoValor,
            EntityVersion version)
            : base(
                identidade,
                pontoGeografico,
                areaCoberta,
                distanciaPercorrida,
                mediaValor,
                desvioPadraoValor)
        {
            Version = version;
        }

        /// <summary>
        /// Getter-only, so a newer stored version can be seen only by loading a fresh snapshot.
        /// </summary>
        public EntityVersion Version { get; }
    }
}

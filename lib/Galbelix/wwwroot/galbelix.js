window.galbelix = {
    registerTooltipClick: (targetId, tooltip) =>
        document.getElementById(targetId)?.addEventListener('click', () => tooltip.invokeMethodAsync('Toggle')),
    startClickProtocol: service =>
        document.addEventListener('click', e => service.invokeMethodAsync('OnClick', e.target.id || e.target.textContent.trim(), location.pathname))
};
